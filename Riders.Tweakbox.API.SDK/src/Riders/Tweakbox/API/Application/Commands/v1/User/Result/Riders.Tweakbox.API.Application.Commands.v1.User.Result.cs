namespace Riders.Tweakbox.API.Application.Commands.v1.User.Result {
    public class AuthSuccessResponse {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
    }

    public class UserDetailsResult {
        public int Id { get; set; }
        public string Username { get; set; }
    }
}
