// Stand-in for Infragistics.Win.UltraWinMaskedEdit.MaskMode: which parts of a masked value a text includes.
namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>Raw: typed characters only; literals, prompt characters for empty places, or pad characters added.</summary>
	public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding }
}
