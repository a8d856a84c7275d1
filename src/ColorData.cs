/// <summary>
/// Eight-digit RRGGBBAA strings in the form HexToColor accepts. Each ends in ff, so every colour is
/// fully opaque.
/// </summary>
public class ColorData
{

    /// <summary>
    /// 技能颜色fa1b1b
    /// </summary>
    public static readonly string Color_red = "fa1b1bff";
    /// <summary>
    /// 技能颜色fdf01f
    /// </summary>
    public static readonly string Color_yellow = "fdf01fff";
    /// <summary>
    /// 技能颜色20e029
    /// </summary>
    public static readonly string Color_green = "20e029ff";
    /// <summary>
    /// 技能颜色5da7f3
    /// </summary>
    public static readonly string Color_blue = "5da7f3ff";
    /// <summary>
    /// 技能颜色f83eff
    /// </summary>
    public static readonly string Color_purple = "f83effff";



}
