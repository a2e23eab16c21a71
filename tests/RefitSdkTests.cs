using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using Riders.Tweakbox.API.Application.Commands;
using Riders.Tweakbox.API.Application.Commands.v1.Browser;
using Riders.Tweakbox.API.Application.Commands.v1.Error;
using Riders.Tweakbox.API.Application.Commands.v1.Match;
using Riders.Tweakbox.API.Application.Commands.v1.User;
using Riders.Tweakbox.API.SDK.Interfaces;

namespace Tests;

public class RefitSdkTests
{
    /// <summary>
    /// Records each request and answers it with the status and JSON set beforehand.
    /// </summary>
    private sealed class Recorder : HttpMessageHandler
    {
        public HttpRequestMessage Request;
        public string Body;
        public HttpStatusCode Status = HttpStatusCode.OK;
        public string Reply = "{}";

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Request = request;
            Body = request.Content == null ? "" : await request.Content.ReadAsStringAsync(cancellationToken);
            return new HttpResponseMessage(Status) { RequestMessage = request, Content = new StringContent(Reply, Encoding.UTF8, "application/json") };
        }

        public void Saw(HttpMethod method, string pathAndQuery, string body = "")
        {
            Assert.Equal(method, Request.Method);
            Assert.Equal(pathAndQuery, Request.RequestUri.PathAndQuery);
            Assert.Equal(body, Body);
        }
    }

    private readonly Recorder handler = new();

    private T Client<T>() => RestService.For<T>(
        new HttpClient(handler) { BaseAddress = new Uri("http://api.test") },
        new RefitSettings { AuthorizationHeaderValueGetter = (_, _) => new ValueTask<string>("tok") });

    [Fact]
    public async Task IdentityCalls()
    {
        var api = Client<IIdentityApi>();
        handler.Reply = """{"token":"t1","refreshToken":"r1"}""";

        var registered = await api.Register(new UserRegistrationRequest { Username = "sonic", Email = "s@x.test", Password = "pw" });
        handler.Saw(HttpMethod.Post, "/v1/Identity/register", """{"username":"sonic","email":"s@x.test","password":"pw"}""");
        Assert.Equal("t1", registered.Content.Token);

        var loggedIn = await api.Login(new UserLoginRequest { Username = "sonic", Password = "pw" });
        handler.Saw(HttpMethod.Post, "/v1/Identity/login", """{"username":"sonic","password":"pw"}""");
        Assert.Equal("r1", loggedIn.Content.RefreshToken);

        await api.Refresh(new RefreshTokenRequest { Token = "t1", RefreshToken = "r1" });
        handler.Saw(HttpMethod.Post, "/v1/Identity/refresh", """{"token":"t1","refreshToken":"r1"}""");

        handler.Reply = """{"data":[{"id":7,"username":"sonic"}],"pageNumber":2,"pageSize":1}""";
        var page = await api.GetAll(new PaginationQuery { PageNumber = 2, PageSize = 1 });
        handler.Saw(HttpMethod.Get, "/v1/Identity?PageNumber=2&PageSize=1");
        Assert.Equal("sonic", page.Content.Data[0].Username);

        var one = await api.Get(7);
        handler.Saw(HttpMethod.Get, "/v1/Identity/7");
        Assert.Equal(7, one.Content.Data[0].Id);

        handler.Reply = """{"errors":[]}""";
        var asked = await api.RequestResetToken(new GetPasswordResetTokenRequest { Email = "s@x.test" });
        handler.Saw(HttpMethod.Post, "/v1/Identity/mailResetToken", """{"email":"s@x.test","token":null,"password":null}""");
        Assert.Empty(asked.Content.Errors);

        handler.Reply = """{"token":"t2","refreshToken":"r2"}""";
        var reset = await api.ResetPassword(new GetPasswordResetTokenRequest { Email = "s@x.test", Token = "k", Password = "new" });
        handler.Saw(HttpMethod.Post, "/v1/Identity/reset", """{"email":"s@x.test","token":"k","password":"new"}""");
        Assert.Equal("t2", reset.Content.Token);
        Assert.Null(handler.Request.Headers.Authorization);
    }

    [Fact]
    public async Task MatchCallsCarryTheBearerToken()
    {
        var api = Client<IMatchApi>();
        var match = new PostMatchRequest { StageNo = 3, PlayerIds = new List<int> { 1, 2 } };
        handler.Reply = """{"id":5,"stageNo":3,"playerIds":[1,2]}""";

        var created = await api.Create(match);
        handler.Saw(HttpMethod.Post, "/v1/Match/", """{"stageNo":3,"playerIds":[1,2]}""");
        Assert.Equal(5, created.Content.Id);
        Assert.Equal("Bearer tok", handler.Request.Headers.Authorization.ToString());

        var got = await api.Get(5);
        handler.Saw(HttpMethod.Get, "/v1/Match/5");
        Assert.Equal(new List<int> { 1, 2 }, got.Content.PlayerIds);

        handler.Reply = """{"data":[{"id":5,"stageNo":3}],"pageNumber":1,"pageSize":10}""";
        var page = await api.GetAll(new PaginationQuery { PageNumber = 1, PageSize = 10 });
        handler.Saw(HttpMethod.Get, "/v1/Match/?PageNumber=1&PageSize=10");
        Assert.Equal(3, page.Content.Data[0].StageNo);
        await api.GetAll();
        handler.Saw(HttpMethod.Get, "/v1/Match/");

        handler.Reply = "true";
        Assert.True((await api.Update(5, match)).Content);
        handler.Saw(HttpMethod.Put, "/v1/Match/5", """{"stageNo":3,"playerIds":[1,2]}""");
        Assert.True((await api.Delete(5)).Content);
        handler.Saw(HttpMethod.Delete, "/v1/Match/5");
        Assert.Equal("Bearer tok", handler.Request.Headers.Authorization.ToString());
    }

    [Fact]
    public async Task ServerBrowserCalls()
    {
        var api = Client<IServerBrowserApi>();
        var id = Guid.NewGuid();
        handler.Reply = $$"""{"id":"{{id}}"}""";

        var created = await api.CreateOrRefresh(new PostServerRequest { Name = "Babylon", Port = 6969 });
        handler.Saw(HttpMethod.Post, "/v1/Browser/", """{"name":"Babylon","port":6969}""");
        Assert.Equal(id, created.Content.Id);

        handler.Reply = $$"""{"results":[{"id":"{{id}}","name":"Babylon","address":"10.0.0.1","port":6969}]}""";
        var all = await api.GetAll();
        handler.Saw(HttpMethod.Get, "/v1/Browser/");
        Assert.Equal(6969, Assert.Single(all.Content.Results).Port);

        handler.Reply = "true";
        Assert.True((await api.Delete(id, 6969)).Content);
        handler.Saw(HttpMethod.Delete, $"/v1/Browser/{id}?port=6969");
    }

    [Fact]
    public async Task ErrorStatusComesBackAsApiResponse()
    {
        var api = Client<IIdentityApi>();
        handler.Status = HttpStatusCode.BadRequest;
        handler.Reply = """{"errors":["User name is taken"]}""";

        var response = await api.Register(new UserRegistrationRequest { Username = "sonic", Email = "s@x.test", Password = "pw" });

        Assert.False(response.IsSuccessStatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.True(response.HasResponseError(out var apiError));
        var error = await apiError.GetContentAsAsync<ErrorReponse>();
        Assert.Equal("User name is taken", Assert.Single(error.Errors));
    }
}
