namespace Riders.Tweakbox.API.Application.Commands.v1.Match {
    public class PostMatchRequest {
        public int StageNo { get; set; }
        public global::System.Collections.Generic.List<int> PlayerIds { get; set; }
    }
}
