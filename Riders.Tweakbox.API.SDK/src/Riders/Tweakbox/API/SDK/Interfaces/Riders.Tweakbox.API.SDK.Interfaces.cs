// suppress "Missing XML comment for publicly visible type or member"
#pragma warning disable 1591, 1573

namespace Riders.Tweakbox.API.SDK.Interfaces {
    /// <summary>
    /// Refit builds the implementation of this interface at runtime, turning each method into an
    /// HTTP call against the client's base address. Each method returns ApiResponse, which carries
    /// the status code, headers and error alongside the content, so callers check the response for
    /// success rather than catching an exception.
    /// </summary>
    public interface IIdentityApi {
        /// <summary>
        /// The PaginationQuery object is flattened so that its public properties become
        /// query-string pairs on the request.
        /// </summary>
        [global::Refit.GetAttribute(@"/v1/Identity")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.PagedResponse<global::Riders.Tweakbox.API.Application.Commands.v1.User.Result.UserDetailsResult>>> GetAll([global::Refit.QueryAttribute]global::Riders.Tweakbox.API.Application.Commands.PaginationQuery query);
        /// <summary>
        /// This uses the same paged wrapper type as GetAll, even though the route selects a single
        /// id.
        /// </summary>
        [global::Refit.GetAttribute(@"/v1/Identity/{id}")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.PagedResponse<global::Riders.Tweakbox.API.Application.Commands.v1.User.Result.UserDetailsResult>>> Get([global::Refit.QueryAttribute]int id);
        /// <summary>
        /// The login request is serialized into the request body with the client's content
        /// serializer, which is JSON by default.
        /// </summary>
        [global::Refit.PostAttribute(@"/v1/Identity/login")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.User.Result.AuthSuccessResponse>> Login([global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.User.UserLoginRequest request);
        [global::Refit.PostAttribute(@"/v1/Identity/register")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.User.Result.AuthSuccessResponse>> Register([global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.User.UserRegistrationRequest request);
        /// <summary>
        /// The expected content type here is ErrorReponse, not AuthSuccessResponse, so callers read
        /// the outcome from that type and the status code.
        /// </summary>
        [global::Refit.PostAttribute(@"/v1/Identity/mailResetToken")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.Error.ErrorReponse>> RequestResetToken([global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.User.GetPasswordResetTokenRequest request);
        [global::Refit.PostAttribute(@"/v1/Identity/reset")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.User.Result.AuthSuccessResponse>> ResetPassword([global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.User.GetPasswordResetTokenRequest request);
        /// <summary>
        /// Refresh returns the same AuthSuccessResponse type as Login and Register, so the same
        /// handling code can store the result of any of the three.
        /// </summary>
        [global::Refit.PostAttribute(@"/v1/Identity/refresh")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.User.Result.AuthSuccessResponse>> Refresh([global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.User.RefreshTokenRequest request);
    }
}
namespace Riders.Tweakbox.API.SDK.Interfaces {
    /// <summary>
    /// This header is declared on the interface, so it applies to every method below. With this
    /// bare scheme value, Refit fills in the token from the authorization header getter in the
    /// client's settings when one is configured.
    /// </summary>
    [global::Refit.Headers(@"Authorization: Bearer")]
    public interface IMatchApi {
        /// <summary>
        /// The query defaults to null, and Refit adds no query-string pairs for a null query
        /// object.
        /// </summary>
        [global::Refit.GetAttribute(@"/v1/Match/")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.PagedResponse<global::Riders.Tweakbox.API.Application.Commands.v1.Match.Result.GetMatchResult>>> GetAll([global::Refit.QueryAttribute]global::Riders.Tweakbox.API.Application.Commands.PaginationQuery query = default);
        /// <summary>
        /// The id argument fills the {id} placeholder by matching its name.
        /// </summary>
        [global::Refit.GetAttribute(@"/v1/Match/{id}")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.Match.Result.GetMatchResult>> Get(int id);
        /// <summary>
        /// The id goes into the route and the item is sent as the PUT body.
        /// </summary>
        [global::Refit.PutAttribute(@"/v1/Match/{id}")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(int id, [global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.Match.PostMatchRequest item);
        [global::Refit.PostAttribute(@"/v1/Match/")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.Match.Result.GetMatchResult>> Create([global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.Match.PostMatchRequest item);
        [global::Refit.DeleteAttribute(@"/v1/Match/{id}")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id);
    }
}
namespace Riders.Tweakbox.API.SDK.Interfaces {
    /// <summary>
    /// Unlike IMatchApi, this interface declares no Authorization header.
    /// </summary>
    public interface IServerBrowserApi {
        [global::Refit.GetAttribute(@"/v1/Browser/")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.Browser.Result.GetAllServerResult>> GetAll();
        [global::Refit.PostAttribute(@"/v1/Browser/")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Riders.Tweakbox.API.Application.Commands.v1.Browser.Result.ServerCreatedResult>> CreateOrRefresh([global::Refit.BodyAttribute]global::Riders.Tweakbox.API.Application.Commands.v1.Browser.PostServerRequest item);
        /// <summary>
        /// The id fills the {id} route placeholder. No placeholder matches port, so Refit sends it
        /// as a port query-string parameter.
        /// </summary>
        [global::Refit.DeleteAttribute(@"/v1/Browser/{id}")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(global::System.Guid id, int port);
    }
}
