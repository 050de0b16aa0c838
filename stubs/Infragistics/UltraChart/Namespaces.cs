// Stand-in for chart-library namespaces that InfragisticsUltraChart's files import but use nothing from
// (Data.Olap, Data.Series, Core.Util, Core.Primitives, Shared.Serializations, Shared.Localization, Infragistics.Shared.Serialization):
// each holds one empty internal class so that the using directives resolve.
namespace Infragistics.UltraChart.Data.Olap { internal static class NamespacePlaceholder { } }
namespace Infragistics.UltraChart.Data.Series { internal static class NamespacePlaceholder { } }
namespace Infragistics.UltraChart.Core.Util { internal static class NamespacePlaceholder { } }
namespace Infragistics.UltraChart.Core.Primitives { internal static class NamespacePlaceholder { } }
namespace Infragistics.UltraChart.Shared.Serializations { internal static class NamespacePlaceholder { } }
namespace Infragistics.UltraChart.Shared.Localization { internal static class NamespacePlaceholder { } }
namespace Infragistics.Shared.Serialization { internal static class NamespacePlaceholder { } }
