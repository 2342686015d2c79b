namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Exposes NcActivateOverride of the given ControlHandleWatcher under the same name. Reads and
    /// writes go straight through, and no copy is kept.
    /// </summary>
    internal class FlagForwarder
    {
        private readonly ControlHandleWatcher properties;

        public FlagForwarder(ControlHandleWatcher properties)
        {
            this.properties = properties;
        }

        public bool NcActivateOverride
        {
            get { return this.properties.NcActivateOverride; }
            set { this.properties.NcActivateOverride = value; }
        }
    }
}
