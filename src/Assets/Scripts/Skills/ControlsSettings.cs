//input axes
public class ControlsSettings
{
    public string textMoveC;
    public string textAcceptC;
}
