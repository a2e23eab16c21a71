namespace Riders.Tweakbox.API.Application.Commands.v1.Error {
    public class ErrorReponse {
        public global::System.Collections.Generic.List<string> Errors { get; set; }
    }
}
