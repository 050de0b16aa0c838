using System.Reflection;

#if BUILD_REF
[assembly:System.Reflection.AssemblyVersion("3.1." + Infragistics.Shared.AssemblyRef.WinEditors)]
#else
[assembly:System.Reflection.AssemblyVersionAttribute("3.1." + Infragistics.Shared.AssemblyRef.WinEditors)]
#endif
 
#if BUILD_REF 
[assembly:System.Reflection.AssemblyKeyFile(Infragistics.Shared.AssemblyRef.KeyPath+"Infragistics.snk")] 
#else
[assembly:System.Reflection.AssemblyKeyFileAttribute(Infragistics.Shared.AssemblyRef.KeyPath+"Infragistics.snk")]
#endif
 
#if BUILD_REF 
[assembly:System.Reflection.AssemblyDelaySign(true)]
#else
#if !BUILD_RELEASE
[assembly:System.Reflection.AssemblyDelaySignAttribute(true)]
#else
[assembly:System.Reflection.AssemblyDelaySignAttribute(false)]
#endif
#endif

#if BUILD_REF 
[assembly:System.Reflection.AssemblyTitle(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyTitle)]
#else
[assembly:AssemblyTitle(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyTitle)]
#endif 
  
  
 
#if BUILD_REF 
[assembly:System.Reflection.AssemblyDescription(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyDescription)]
#else
[assembly:AssemblyDescriptionAttribute(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyDescription)]
#endif
 
#if BUILD_REF 
[assembly:System.Reflection.AssemblyCompany(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyCompany)]
#else
[assembly:AssemblyCompanyAttribute(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyCompany)]
#endif

#if BUILD_REF 
[assembly:System.Reflection.AssemblyProduct(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyProduct)]
#else
[assembly:AssemblyProductAttribute(Infragistics.Shared.AssemblyRef.WinEditorsAssemblyProduct)]
#endif 

#if BUILD_REF 
[assembly:System.Reflection.AssemblyCopyright(Infragistics.Shared.AssemblyRef.WinEditorsCopyright)]
#else
[assembly:AssemblyCopyrightAttribute(Infragistics.Shared.AssemblyRef.WinEditorsCopyright)]
#endif
 
#if BUILD_REF 
[assembly:System.Reflection.AssemblyTrademark(Infragistics.Shared.AssemblyRef.WinEditorsTrademark)]
#else
[assembly:AssemblyTrademarkAttribute(Infragistics.Shared.AssemblyRef.WinEditorsTrademark)]
#endif
 
#if BUILD_REF 
[assembly:System.Reflection.AssemblyCulture("")]
#else
[assembly:AssemblyCultureAttribute("")]		
#endif
