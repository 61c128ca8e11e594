namespace fendano.Tools
{
    /// <summary>
    /// The window patrol's own switches, copied from fendano.Config by FrmMain and ToolsPanel.
    /// </summary>
    class Config
    {
        public static bool PatrolSwitch { get; set; }
        public static bool PatrolAlert { get; set; }
        public static bool PatrolBrowser { get; set; }
    }
}
