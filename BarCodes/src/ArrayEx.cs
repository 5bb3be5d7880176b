using System;

namespace ArrayHelper
{
    /// <summary>
    /// Insertion into character arrays.
    /// </summary>
    public static class ArrayEx
    {
        /// <summary>
        /// Gets a new array with the character inserted at index; index equal to the length appends.
        /// </summary>
        public static char[] Insert(char[] array, int index, char value)
        {
            return Insert(array, index, value.ToString());
        }

        /// <summary>
        /// Gets a new array with the characters of value inserted at index; index equal to the
        /// length appends.
        /// </summary>
        public static char[] Insert(char[] array, int index, string value)
        {
            char[] result = new char[array.Length + value.Length];
            Array.Copy(array, 0, result, 0, index);
            value.CopyTo(0, result, index, value.Length);
            Array.Copy(array, index, result, index + value.Length, array.Length - index);
            return result;
        }
    }
}
