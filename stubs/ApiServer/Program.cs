// Stand-in for the server of the Riders.Tweakbox.API.SDK client: the routes of its three
// interfaces over state held in memory, answering with the SDK's own request and result classes.
// Start: dotnet run --project stubs/ApiServer -- --urls http://127.0.0.1:5080
using Riders.Tweakbox.API.Application.Commands;
using Riders.Tweakbox.API.Application.Commands.v1.Browser;
using Riders.Tweakbox.API.Application.Commands.v1.Browser.Result;
using Riders.Tweakbox.API.Application.Commands.v1.Error;
using Riders.Tweakbox.API.Application.Commands.v1.Match;
using Riders.Tweakbox.API.Application.Commands.v1.Match.Result;
using Riders.Tweakbox.API.Application.Commands.v1.User;
using Riders.Tweakbox.API.Application.Commands.v1.User.Result;

var app = WebApplication.Create(args);
var gate = new object();
var users = new List<User>();
var issuedTokens = new HashSet<string>();
var matches = new Dictionary<int, GetMatchResult>();
var servers = new List<GetServerResult>();
var nextMatchId = 1;

IResult Bad(string error) => Results.BadRequest(new ErrorReponse { Errors = new List<string> { error } });

AuthSuccessResponse Issue(User user)
{
    user.Token = Guid.NewGuid().ToString("N");
    user.RefreshToken = Guid.NewGuid().ToString("N");
    issuedTokens.Add(user.Token);
    return new AuthSuccessResponse { Token = user.Token, RefreshToken = user.RefreshToken };
}

PagedResponse<T> Page<T>(IEnumerable<T> items, int? pageNumber, int? pageSize)
{
    int number = pageNumber ?? 1, size = pageSize ?? 10;
    return new PagedResponse<T> { Data = items.Skip((number - 1) * size).Take(size).ToList(), PageNumber = number, PageSize = size };
}

UserDetailsResult Details(User user) => new() { Id = user.Id, Username = user.Username };

var identity = app.MapGroup("/v1/Identity");
identity.MapPost("/register", (UserRegistrationRequest request) =>
{
    lock (gate)
    {
        if (string.IsNullOrEmpty(request.Username) || string.IsNullOrEmpty(request.Email) || string.IsNullOrEmpty(request.Password))
            return Bad("Username, email and password must not be empty.");
        if (users.Any(u => u.Username == request.Username))
            return Bad($"User name {request.Username} is taken.");
        var user = new User { Id = users.Count + 1, Username = request.Username, Email = request.Email, Password = request.Password };
        users.Add(user);
        return Results.Ok(Issue(user));
    }
});
identity.MapPost("/login", (UserLoginRequest request) =>
{
    lock (gate)
    {
        var user = users.FirstOrDefault(u => u.Username == request.Username && u.Password == request.Password);
        return user == null ? Bad("User name or password is wrong.") : Results.Ok(Issue(user));
    }
});
identity.MapPost("/refresh", (RefreshTokenRequest request) =>
{
    lock (gate)
    {
        var user = users.FirstOrDefault(u => u.Token == request.Token && u.RefreshToken == request.RefreshToken);
        return user == null ? Bad("Token or refresh token is not the last one issued.") : Results.Ok(Issue(user));
    }
});
identity.MapGet("/", (int? pageNumber, int? pageSize) =>
{
    lock (gate)
        return Results.Ok(Page(users.Select(Details), pageNumber, pageSize));
});
identity.MapGet("/{id}", (int id) =>
{
    lock (gate)
    {
        var user = users.FirstOrDefault(u => u.Id == id);
        return user == null ? Results.NotFound() : Results.Ok(Page(new[] { Details(user) }, 1, 1));
    }
});
identity.MapPost("/mailResetToken", (GetPasswordResetTokenRequest request) =>
{
    lock (gate)
    {
        var user = users.FirstOrDefault(u => u.Email == request.Email);
        if (user == null)
            return Bad($"No user has the email {request.Email}.");
        user.ResetToken = Guid.NewGuid().ToString("N");
        // Stands in for the mail.
        Console.WriteLine($"Password reset token for {user.Email}: {user.ResetToken}");
        return Results.Ok(new ErrorReponse { Errors = new List<string>() });
    }
});
identity.MapPost("/reset", (GetPasswordResetTokenRequest request) =>
{
    lock (gate)
    {
        var user = users.FirstOrDefault(u => u.Email == request.Email);
        if (user?.ResetToken == null || user.ResetToken != request.Token)
            return Bad("The reset token is wrong.");
        user.Password = request.Password;
        user.ResetToken = null;
        return Results.Ok(Issue(user));
    }
});

var match = app.MapGroup("/v1/Match").AddEndpointFilter(async (context, next) =>
{
    var header = context.HttpContext.Request.Headers.Authorization.ToString();
    bool known;
    lock (gate)
        known = header.StartsWith("Bearer ") && issuedTokens.Contains(header["Bearer ".Length..]);
    return known ? await next(context) : Results.Unauthorized();
});
match.MapPost("/", (PostMatchRequest item) =>
{
    lock (gate)
    {
        var stored = new GetMatchResult { Id = nextMatchId++, StageNo = item.StageNo, PlayerIds = item.PlayerIds };
        matches[stored.Id] = stored;
        return Results.Ok(stored);
    }
});
match.MapGet("/{id}", (int id) =>
{
    lock (gate)
        return matches.TryGetValue(id, out var stored) ? Results.Ok(stored) : Results.NotFound();
});
match.MapGet("/", (int? pageNumber, int? pageSize) =>
{
    lock (gate)
        return Results.Ok(Page(matches.Values.OrderBy(m => m.Id), pageNumber, pageSize));
});
match.MapPut("/{id}", (int id, PostMatchRequest item) =>
{
    lock (gate)
    {
        if (!matches.ContainsKey(id))
            return Results.NotFound();
        matches[id] = new GetMatchResult { Id = id, StageNo = item.StageNo, PlayerIds = item.PlayerIds };
        return Results.Ok(true);
    }
});
match.MapDelete("/{id}", (int id) =>
{
    lock (gate)
        return matches.Remove(id) ? Results.Ok(true) : Results.NotFound();
});

var browser = app.MapGroup("/v1/Browser");
browser.MapPost("/", (PostServerRequest item, HttpContext context) =>
{
    var address = context.Connection.RemoteIpAddress?.ToString();
    lock (gate)
    {
        var listing = servers.FirstOrDefault(s => s.Address == address && s.Port == item.Port);
        if (listing == null)
            servers.Add(listing = new GetServerResult { Id = Guid.NewGuid(), Address = address, Port = item.Port });
        listing.Name = item.Name;
        return Results.Ok(new ServerCreatedResult { Id = listing.Id });
    }
});
browser.MapGet("/", () =>
{
    lock (gate)
        return Results.Ok(new GetAllServerResult { Results = servers.ToList() });
});
browser.MapDelete("/{id}", (Guid id, int port) =>
{
    lock (gate)
        return servers.RemoveAll(s => s.Id == id && s.Port == port) > 0 ? Results.Ok(true) : Results.NotFound();
});

app.Run();

class User
{
    public int Id { get; set; }
    public string Username { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string Token { get; set; }
    public string RefreshToken { get; set; }
    public string ResetToken { get; set; }
}
