namespace IXVEVO.Models.Core
{
    using System;

    /// <summary>
    /// Argument checks shared by every layer.
    /// </summary>
    public static class Validator
    {
        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> naming the parameter when the value is null.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <param name="parameterName">The name of the parameter that holds it.</param>
        public static void ThrowIfNull(object value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Marks a parameter as deliberately unused.
        /// </summary>
        /// <param name="value">The unused parameter.</param>
        public static void UnreferencedParameter(object value)
        {
        }

        /// <summary>
        /// Casts a value, throwing an <see cref="InvalidCastException"/> that names the wanted type
        /// when the value is not of it.
        /// </summary>
        /// <typeparam name="T">The wanted type.</typeparam>
        /// <param name="value">The value to cast.</param>
        /// <returns>The value as <typeparamref name="T"/>.</returns>
        public static T SafeCast<T>(object value)
        {
            if (!(value is T))
            {
                throw new InvalidCastException(string.Format("Expected a {0}.", typeof(T).FullName));
            }

            return (T)value;
        }
    }
}
