// Placeholders, not stand-ins: the program imports these Infragistics namespaces (Infragistics.Win.UltraWinChart,
// Infragistics.Win.UltraWinTabs, Infragistics.Shared) but uses nothing from them. A namespace can be imported only when
// some type is declared in it; these empty internal classes declare the namespaces and nothing else.
namespace Infragistics.Win.UltraWinChart
{
	internal static class NamespacePlaceholder { }
}

namespace Infragistics.Win.UltraWinTabs
{
	internal static class NamespacePlaceholder { }
}

namespace Infragistics.Shared
{
	internal static class NamespacePlaceholder { }
}
