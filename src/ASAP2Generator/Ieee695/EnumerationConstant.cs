/*
 * Holds one enumeration constant's name and integer value; the parameterless constructor leaves
 * Name null and Value 0.
 */
namespace ASAP2Generator.Ieee695
{
    public class EnumerationConstant
    {
        private string name;
        private int value;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public EnumerationConstant()
        {
            ;
        }
    }
}
