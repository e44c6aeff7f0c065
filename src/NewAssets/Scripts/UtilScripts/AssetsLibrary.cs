/*
 * UI helper enums for layer names, button states, button colour types and web build targets, each
 * with its first member at 0 as the default.
 */
namespace NewAssets.Scripts.UtilScripts
{
	public enum LayerName
	{
		No,
		Battle_Layer,
		LoadingLayer,
		WindowLayer,
		GUI,
		Tutorial,
		Error,
		Intro
	}
	
	public enum UIButtonStateType
	{
		Normal,
		Pressed,
		Disabled
	}
	
	public enum UIButtonType
	{
        No,
        Green,
        Yellow,
        Grey,
        Brown
	}

    public enum WebBuildTypes
    {
        NO,
        KONGREGATE,
        ODNOKLASSNIKI,
        RBK,
        ARMOR,
        ADDICT,
        FORGAMER,
        FBCANVAS,
        MTPSITE,
        VSEIGRY
    }
}
