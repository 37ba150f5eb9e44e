namespace GarraLix.PropertyBindings
{
    /// <summary>
    /// Moves one property between its data (an object or an array of objects) and a control.
    /// Write shows the data's value in the control; Read puts the control's value into the data.
    /// </summary>
    public interface IPropertyBinding
    {
        object Data { get; set; }
        void Read();
        void Write();
        void Validate();
    }
}
