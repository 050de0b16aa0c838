/*
 * Declares shared contracts for a charting component across several namespaces: interfaces for the
 * chart control itself, drill-down, label rendering, axis scrolling and scaling, and design-time
 * property editing, plus event delegates and style enumerations. There is no executable code here;
 * each type only fixes signatures or integer values. The chart interface ties several of the
 * others together, since it uses CacheLevel, ChartType, ChartAppearanceTypes and the
 * event-argument types that the delegates name. Most enumerations give explicit numbers, so any
 * cast between a member and int depends on those exact values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources
{
    /// <summary>
    /// Members take implicit values Equal = 0, Add = 1, Remove = 2.
    /// </summary>
    public enum Delta : int { Equal, Add, Remove }
    /// <summary>
    /// Contract for the chart control as seen by its helpers. Settings can be read and written by
    /// name through GetProperty and SetProperty instead of typed properties, so the compiler does
    /// not check the property name strings.
    /// </summary>
    public interface IChartComponent
    {
        void ResizeAll();
        /// <summary>
        /// The argument picks one of the four CacheLevel members, which run from scene graph (0) to
        /// adornment layer (3).
        /// </summary>
        void Invalidate(CacheLevel cacheLevel);
        Infragistics.UltraChart.Shared.Events.ChartDataEventArgs GetChartInfoFromPoint(Point point);
        Infragistics.UltraChart.Shared.Styles.ChartType ChartType
        {
            get;
        }
        ChartAppearance GetChartAppearance(ChartAppearanceTypes appearanceType);
        void OnAppearanceChanged();
        bool IsDesignMode();
        void ResetDemoData();
        object GetProperty(String propName);
        object SetProperty(String propName, Object newValue);
        string[] UserLayerIndex { get; set; }
        /// <summary>
        /// Validity is reported through two overloads: one takes a plain message string, the other
        /// a full ChartDataInvalidEventArgs.
        /// </summary>
        void DataValidity(bool validity, string info);
        void DataValidity(bool validity, ChartDataInvalidEventArgs invalidArgs);
        Object GetComponentInfo();
        /// <summary>
        /// EditorBrowsableState.Never hides Subscribe from IntelliSense, but it can still be
        /// called. Events are hooked by a name string with a plain EventHandler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Subscribe(string evtName, EventHandler handler);
        bool DataBindMe { get; set; }
    }
    public interface IDrillDown
    {
        void Drill(int row, int column, ChartType chartType, Object dataSource);
    }
    /// <summary>
    /// Extends IDrillDown with PostDrill and a writable Cancel flag. PostDrill takes the same row,
    /// column, chart type and data source parameters as Drill.
    /// </summary>
    public interface IDrillDown2 : IDrillDown
    {        
        void PostDrill(int row, int column, ChartType chartType, Object dataSource);
        bool Cancel { get; set;}    
    }
    public interface IRenderLabel
    {
        /// <summary>
        /// The Hashtable parameter makes this an overload, not an override of Object.ToString, so
        /// implementers also keep the inherited parameterless ToString.
        /// </summary>
        String ToString(Hashtable Context);
    }
    /// <summary>
    /// Scroll position and scale are doubles, while Minimum, Maximum and the window bounds are
    /// typed as Object. Callers must cast them to whatever value type the implementing axis uses.
    /// WindowRange and TotalRange are read-only.
    /// </summary>
    public interface IScrollScale
    {
        double Scroll { get; set; }
        double Scale { get; set; }
        double IntervalPercentageWindow { get; set; }
        double IntervalPercentageTotal { get; set; }
        object WindowInterval { get; set; }
        /// <summary>
        /// IntervalCountWindow and IntervalCountTotal take an interval count, whereas IntervalFit
        /// takes a total width and an item width.
        /// </summary>
        void IntervalCountWindow(int n);
        void IntervalCountTotal(int n);
        void IntervalFit(double totalWidth, double itemWidth);
        Object Minimum { get; set; }
        Object Maximum { get; set; }
        Object WindowMinimum { get; set; }
        Object WindowMaximum { get; set; }
        Object WindowRange { get; }
        Object TotalRange { get; }
    }
    /// <summary>
    /// The enum is not marked [Flags], yet every member except None and MouseDrag is a single bit.
    /// MouseDrag is 0x0180, which is 0x0100 plus MouseDown's 0x0080. A mask test for MouseDown such
    /// as (e &amp; 0x0080) != 0 is therefore also true for MouseDrag.
    /// </summary>
    public enum InteractionEvent : int { None=0, DoubleClick = 0x1000, MouseOver = 0x0020, MouseOut = 0x0040, MouseClick = 0x0400, MouseDown = 0x0080, MouseUp = 0x0800, MouseDrag= 0x0180, MouseWheel = 0x0200}
    /// <summary>
    /// The handler returns Object, so it can pass a result back to the code that raised the
    /// interaction.
    /// </summary>
    public delegate Object InteractionHandler(Object sender, InteractionEvent ie, MouseEventArgs e);
    public enum SkinTile { Stretched, TileX, TileY}
}

namespace Infragistics.UltraChart.Shared.Events
{
    public delegate void BackColorChangedEventHandler(Object sender, ChartBackColorChangedEventArgs e);
    public delegate void ChartBackgroundImageChangedEventHandler(Object sender, ChartBackgroundImageChangedEventArgs e);
    public delegate void ChartDataClickedEventHandler(Object sender, ChartDataEventArgs e);
    public delegate void ChartDataInvalidEventHandler(Object sender, ChartDataInvalidEventArgs e);
    public delegate void ChartScrollScaleEventHandler(Object sender, ChartScrollScaleEventArgs e);
    public delegate void ChartTransform3DEventHandler(Object sender, ChartTransform3DEventArgs e);
    public delegate void DataItemOutEventHandler(Object sender, ChartDataEventArgs e);
    public delegate void DataItemOverEventHandler(Object sender, ChartDataEventArgs e);
    public delegate void DrillDownEventHandler(Object sender, ChartDataEventArgs e);
    /// <summary>
    /// Hidden from both the property browser and IntelliSense. Unlike the delegates above, it
    /// passes a bare message string rather than an EventArgs subclass.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public delegate void InvalidDataEventHandler(object sender, string invalidMessage);
}

namespace Infragistics.UltraChart.Shared.Styles
{
    /// <summary>
    /// Label_and_Data is 3, the bitwise OR of ItemLabel (1) and DataValue (2).
    /// </summary>
    public enum AxisItemLabelFormat : int {	None = 0, ItemLabel = 1, DataValue = 2, Label_and_Data = 3, Custom = 4 };
    public enum AxisNumber:int {X_Axis=0, Y_Axis=1, Z_Axis=2, X2_Axis=3, Y2_Axis=4, Z2_Axis=5};
    public enum AxisRangeType : int { Automatic = 0, Custom = 1 };
    public enum AxisSeriesLabelFormat : int {	None = 0, SeriesLabel = 1, Custom = 2 };
    public enum AxisTickStyle : int { DataInterval = 0, Percentage = 1 };
    public enum BubbleShape : int { Triangle = 0, Circle = 1, Square = 2, InvertedTriangle = 3, Custom = 4};
    public enum CacheLevel : int  {	SceneGraphLevelCache = 0,	ImageLevelCache = 1,	LayerLevelCache = 2,	AdornmentLayerCache = 3};
    public enum ChartImageMapEvents : int {MouseOver = 0,MouseOut = 1, MouseClicked = 2};
    public enum ChartSortType : int {None = 0, Ascending = 1, Descending = 2};
    /// <summary>
    /// Values run without gaps from 0 to 26, giving 27 chart types, so any int in that range casts
    /// to a named member.
    /// </summary>
    public enum ChartType : int {ColumnChart = 0,	BarChart = 1,	AreaChart = 2,	LineChart = 3,	PieChart = 4,	BubbleChart = 5,	ScatterChart = 6,	HeatMapChart = 7,	BarChart3D = 8,	ColumnChart3D = 9,	AreaChart3D = 10,	LineChart3D = 11,	HeatMapChart3D = 12,	PieChart3D = 13,	CandleChart = 14,	StackBarChart = 15, StackColumnChart = 16, Stack3DColumnChart = 17, Stack3DBarChart = 18, RadarChart = 19, DoughnutChart = 20, SplineChart = 21, SplineAreaChart = 22, ColumnLineChart = 23, ScatterLineChart = 24, StepLineChart = 25, StepAreaChart = 26};
    public enum ChartTypeData : int {DefaultData = 0,	ColumnData = 1,	LineData = 2,	ScatterData = 3, SplitData=4};
    public enum ColorModels : int {LinearRange = 0,	LinearRandom = 1,	PureRandom = 2,	Wireframe = 3,	CustomLinear = 4,	CustomRandom = 5, CustomSkin=6, DataValueCustomLinear = 7, DataValueLinearRange = 8};
    public enum ColorScaling : int {None = 0, Increasing = 1, Decreasing = 2, Oscillating = 3, Random = 4};
    public enum EventProcessingSide : int {ClientSide=0,ServerSide=1};
    public enum FillHatchStyle : int {Default=0,None=1,Horizontal=2,Vertical=3,ForwardDiagonal=4,BackwardDiagonal=5,LargeGrid=6,DiagonalCross=7,Percent05=8,Percent10=9,Percent20=10,Percent25=11,Percent30=12,Percent40=13,Percent50=14,Percent60=15,Percent70=16,Percent75=17,Percent80=18,Percent90=19,LightDownwardDiagonal=20,LightUpwardDiagonal=21,DarkDownwardDiagonal=22,DarkUpwardDiagonal=23,WideDownwardDiagonal=24,WideUpwardDiagonal=25,LightVertical=26,LightHorizontal=27,NarrowVertical=28,NarrowHorizontal=29,DarkVertical=30,DarkHorizontal=31,DashedDownwardDiagonal=32,DashedUpwardDiagonal=33,DashedHorizontal=34,DashedVertical=35,SmallConfetti=36,LargeConfetti=37,ZigZag=38,Wave=39,DiagonalBrick=40,HorizontalBrick=41,Weave=42,Plaid=43,Divot=44,DottedGrid=45,DottedDiamond=46,Shingle=47,Trellis=48,Sphere=49,SmallGrid=50,SmallCheckerBoard=51,LargeCheckerBoard=52,OutlinedDiamond=53,SolidDiamond=54};
    public enum GradientStyle : int {Default=0,None=1,Vertical=2,Horizontal=3,BackwardDiagonal=4,ForwardDiagonal=5,HorizontalBump=6,VerticalBump=7,Circular=8,Rectangular=9,Elliptical=10,Raise=11};
    /// <summary>
    /// Members start at 1, so the default value 0 of an unassigned field or array element is not a
    /// named member.
    /// </summary>
    public enum HeatMapRenderQuality : int {LowQuality=1,MediumQuality=2,HighQuality=3,SuperQuality=4};
    public enum HingeColumnType : int {Open=0,High=1,Low=2,Close=3};
    public enum ImageDeploymentScenario : int {FileSystem=0,Session=1};
    public enum ImageFitStyle : int {Tiled=0,StretchedFit=1,Centered=2};
    /// <summary>
    /// Both members share -2, so Row == Column is true and the enum cannot tell them apart.
    /// ToString on -2 yields only one of the two names.
    /// </summary>
    public enum ItemWildCard : int {Row=-2,Column=-2};
    public enum LabelRenderLocation :int {TitleLayer=0,GridLayer=1,ChartLayer=2,AdornmentLayer=3,Axis=4};
    /// <summary>
    /// Shares its order and numbers with TitleLocation, so casting one through int to the other
    /// keeps the same side; for example, Right is 2 in both.
    /// </summary>
    public enum LegendLocation : int {Top=0,Left=1,Right=2, Bottom=3}; 
    public enum LineCapStyle : int {NoAnchor=0,ArrowAnchor=1,DiamondAnchor=2,Flat=3,Round=4,RoundAnchor=5,Square=6,SquareAnchor=7,Triangle=8};
    public enum LineDrawStyle : int {Solid=0,Dash=1,DashDot=2,DashDotDot=3,Dot=4};
    public enum NullHandling : int {Zero=0,DontPlot=1 };
    public enum NumericAxisType : int {Linear=0,Logarithmic=1};
    /// <summary>
    /// Apart from None, each member is a distinct power of two (1, 2, 8, 16, 32), so the values
    /// never overlap bitwise even though the enum is not marked [Flags].
    /// </summary>
    public enum PaintElementType : int {None = 0,SolidFill = 1,Image = 2,Hatch = 8, Gradient = 16, CustomBrush = 32};
    public enum PieLabelFormat : int {None=0,PercentValue=1,DataValue=2,ItemLabel=3,Label_and_Percent=4,Custom=5};
    public enum RulerGenre : int {Discrete=0,Continuous=1};
    public enum ScrollScaleEventType : int{Scrolling = 0,Scaling = 1};
    public enum StackStyle : int {Normal = 0, Complete = 1};
    public enum SupportedImageType : int {Jpeg=0,Bmp=1,Png=2,Tiff=3};
    public enum SymbolIcon : int {Character=0,Random=1,Plus=2,X=3,Triangle=4,Square=5,Circle=6,Diamond=7,UpsideDownTriangle=8};
    /// <summary>
    /// Auto is the only negative member (-1). The sized members grow in steps of six: 5, 11, 17.
    /// </summary>
    public enum SymbolIconSize : int { Auto=-1, Small=5, Medium=11, Large=17 };
    public enum TextOrientation : int {VerticalLeftFacing=0,VerticalRightFacing=1,Horizontal=2,Custom=3};
    public enum TitleLocation : int { Top=0, Left=1, Right=2, Bottom=3}; 
    public enum TooltipDisplay : int {Never=0,MouseMove=1,MouseClick=2};
    public enum TooltipOverflow : int {None=0,ClientArea=1,ChartArea=2};
    public enum TooltipStyle : int {None=0,DataValue=1,LabelPlusDataValue=2,RowColumnPlusDataValue=3,Custom=4};
}
namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// Numbered 0 to 40 without gaps. The axis entries are not in pair order: AxisX = 9, AxisY =
    /// 10, AxisY2 = 11, AxisX2 = 12. Adding a fixed offset to a primary axis therefore does not
    /// always give its secondary axis.
    /// </summary>
    public enum ChartAppearanceTypes:int
    {
        Border=0,
        Legend=1,
        TitleTop=2,
        TitleLeft=3,
        TitleRight=4,
        TitleBottom=5,
        Color=6,
        Tooltip=7,
        Data=8,
        AxisX=9,
        AxisY=10,
        AxisY2=11,
        AxisX2=12,
        AxisZ=13,
        AxisZ2=14,
        Bar=15,
        Column=16,
        Area=17,
        Line=18,
        Pie=19,
        Bubble=20,
        Scatter=21,
        HeatMap=22,
        HeatMap3D=23,
        Pie3D=24,
        Column3D=25,
        Bar3D=26,
        View3D=27,
        Candle=28,
        Background=29,
        Axis=30,
        Radar=31,
        Stack=32,
        Doughnut=33,
        Spline=34,
        SplineArea=35,
        ColumnLine=36,
        ScatterLine=37,
        Skin=38,
		Drill=39,
		TimeAxis=40
    }
}

namespace Infragistics.UltraChart.Resources.Editor
{
    /// <summary>
    /// Carries the three standard System.ComponentModel design-time pieces: the object being
    /// edited, the descriptor of the edited property, and the type-descriptor context.
    /// </summary>
    public interface IHaveComponent
    {
        Object Component { get; set;}
        PropertyDescriptor Property { get; set; }
        ITypeDescriptorContext Context { get; set; }
    }
    /// <summary>
    /// Editor-side contract with Apply, Cancel, Ok and Preview actions and an Object-typed value
    /// get/set pair. The Editor property links it to its ChartUIEditorBase.
    /// </summary>
    public interface IUpdateComponent
    {
        void Apply();
        void Cancel();
        void Ok();
        void Preview();
        ChartUIEditorBase Editor { get; set; }
        void SetValue(Object val);
        Object GetValue();
    }
}
