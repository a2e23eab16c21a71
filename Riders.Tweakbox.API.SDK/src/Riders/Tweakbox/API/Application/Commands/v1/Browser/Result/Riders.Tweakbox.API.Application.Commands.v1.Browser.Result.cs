namespace Riders.Tweakbox.API.Application.Commands.v1.Browser.Result {
    public class ServerCreatedResult {
        public global::System.Guid Id { get; set; }
    }

    public class GetAllServerResult {
        public global::System.Collections.Generic.List<GetServerResult> Results { get; set; }
    }

    public class GetServerResult {
        public global::System.Guid Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public int Port { get; set; }
    }
}
