namespace VelroVel.Cloud.Core
{
    /// <summary>
    /// Wraps a property of a partial update. A property left out of the JSON stays null, while one
    /// sent, even as null, holds an Optional with that Value (see OptionalJsonConverter).
    /// </summary>
    public class Optional<T>
    {
        public Optional(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public static implicit operator Optional<T>(T value) => new Optional<T>(value);
    }
}
