namespace ASAP2Generator.KEIL166
{
    /// <summary>
    /// A public variable of a KEIL166 map's symbol table: its name and address.
    /// </summary>
    public class KL166Variable
    {
        private string name;
        private uint address;

        public KL166Variable(string name, uint address)
        {
            this.name = name;
            this.address = address;
        }

        public string Name
        {
            get { return name; }
        }

        public uint Address
        {
            get { return address; }
        }
    }
}
