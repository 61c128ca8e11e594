namespace fendano.MyControl
{
    /// <summary>
    /// Button drawing states; focus plus hover is its own state, not combined flags.
    /// </summary>
    enum buttonStyle
    {
        ButtonNormal,
        ButtonFocuse,
        ButtonMouseOver,
        ButtonFocuseAndMouseOver,
        ButtonPressed,
        Disabled,
    }
}
