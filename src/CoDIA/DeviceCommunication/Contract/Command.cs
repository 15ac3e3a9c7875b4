namespace CoDIA.DeviceCommunication.Contract
{
    /// <summary>
    /// A protocol command of a configured transaction: its name (e.g. "index", "subIndex") and value.
    /// </summary>
    public class Command
    {
        public string name;
        public string value;

        public Command()
        {
        }

        public Command(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }
}
