namespace GarraLix.Validators
{
    /// <summary>
    /// Validate throws ValidationException when the value is not valid.
    /// </summary>
    public interface IValidator
    {
        void Validate();
    }
}
