/// <summary>
/// Picks the button implementation; it returns a new TouchButton on every platform.
/// </summary>
public class ButtonFactory
{
    public static AbstractButton GetPlatformSpecificButtonImplementation()
    {
        return new TouchButton();
    }
}
