namespace Riders.Tweakbox.API.Application.Commands.v1.Match.Result {
    public class GetMatchResult {
        public int Id { get; set; }
        public int StageNo { get; set; }
        public global::System.Collections.Generic.List<int> PlayerIds { get; set; }
    }
}
