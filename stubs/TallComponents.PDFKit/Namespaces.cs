// Stand-in for TallComponents PDFKit.NET: namespaces that the callers import but take no type from.
namespace TallComponents.PDF.Annotations.Appearances { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Annotations.Bookmarks { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Forms.Widgets { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Glyphs { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Jobs { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Jobs.Tasks { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Jobs.Trees { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Kit.NativeWrapper { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Layout { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Layout.CharacterProperties { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Layout.Fonts { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Layout.ParagraphProperties { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Search { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.ShapeExtraction { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.Synchronization { internal static class NamespaceMarker { } }
namespace TallComponents.PDF.TextExtractions { internal static class NamespaceMarker { } }
