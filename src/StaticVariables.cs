/// <summary>
/// Holds one static flag, false until some code sets it, readable without an instance.
/// </summary>
public class StaticVariables {
	public static bool sv_bIsFromGame;
}
