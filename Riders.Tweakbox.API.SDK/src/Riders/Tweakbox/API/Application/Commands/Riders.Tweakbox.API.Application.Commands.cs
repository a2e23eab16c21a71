namespace Riders.Tweakbox.API.Application.Commands {
    public class PaginationQuery {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }

    public class PagedResponse<T> {
        public global::System.Collections.Generic.List<T> Data { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
