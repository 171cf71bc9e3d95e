#nullable enable

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Shipment comments settings
    /// </summary>
	public class ShipmentCommentConfig
	{
        /// <summary>
        /// Comment 1 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment1 { get; set; }

        /// <summary>
        /// Comment 2 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment2 { get; set; }

        /// <summary>
        /// Comment 3 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment3 { get; set; }

        /// <summary>
        /// Comment 4 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment4 { get; set; }

        /// <summary>
        /// Comment 5 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment5 { get; set; }

        /// <summary>
        /// Comment 6 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment6 { get; set; }

        /// <summary>
        /// Comment 7 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment7 { get; set; }

        /// <summary>
        /// Comment 8 visibility settings
        /// </summary>
        public CommentVisibilityConfig? Comment8 { get; set; }


	}
}
