namespace Riders.Tweakbox.API.Application.Commands.v1.Browser {
    public class PostServerRequest {
        public string Name { get; set; }
        public int Port { get; set; }
    }
}
