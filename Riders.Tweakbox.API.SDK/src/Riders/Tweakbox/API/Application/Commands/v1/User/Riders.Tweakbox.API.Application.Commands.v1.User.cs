namespace Riders.Tweakbox.API.Application.Commands.v1.User {
    public class UserRegistrationRequest {
        public string Username { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class UserLoginRequest {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class RefreshTokenRequest {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
    }

    /// <summary>
    /// Asking for a reset token sends the email alone; resetting the password sends all three.
    /// </summary>
    public class GetPasswordResetTokenRequest {
        public string Email { get; set; }
        public string Token { get; set; }
        public string Password { get; set; }
    }
}
