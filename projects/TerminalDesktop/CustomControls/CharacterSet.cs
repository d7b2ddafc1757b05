namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    #endregion Imports

    /// <summary>
    /// A list of characters that can be cycled forward and rear-ward.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public
    class CharacterSet
    {
        #region Fields

        // names
        private readonly string name;

        // characters
        private readonly List<char> characters = new List<char>();

        #endregion Fields

        /// <summary>
        /// Creates a new character set with a specified name and character
        /// contents.
        /// </summary>
        /// <param name="name">
        /// The name of the new character set.
        /// </param>
        /// <param name="characters">
        /// An enumeration of the characters in the new character set.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="characters"/> is <see langword="null"/>.
        /// </exception>
        public
        CharacterSet(
            string name,
            IEnumerable<Char> characters
            )
        {
            if (String.IsNullOrEmpty("name"))
            {
                throw new ArgumentException("name is invalid");
            }
            // A null characters argument is rejected; an empty enumeration gives an empty set.
            if (characters == null)
            {
                throw new ArgumentNullException("characters");
            }
            // The characters are copied in order, and duplicates are kept.
            this.name = name;

            // Add the enumeration of characters as our contents.
            this.characters.AddRange(characters);
        }

        /// <summary>
        /// Gets the number of characters in this set.
        /// </summary>
        public
        int
        Count
        {
            get
            {
                return characters.Count;
            }
        }

        /// <summary>
        /// Searches for the specified character and returns its index if found.
        /// </summary>
        /// <param name="character">The character to locate in this set.</param>
        /// <returns>The index of the specified character in this set.</returns>
        public
        int
        IndexOf(
            char character
            )
        {
            // Returns -1 when the character is absent, or the first position if it appears more
            // than once.
            return characters.IndexOf(character);
        }

        /// <summary>
        /// Gets the character at a specified index.
        /// </summary>
        /// <param name="index">
        /// The index of the character to return.
        /// </param>
        /// <returns>
        /// The character at the specified index.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="index"/> is not a valid index in this set.
        /// </exception>
        public
        char
        this[int index]
        {
            get
            {
                // Any index outside 0 to Count - 1 throws instead of returning a default.
                if (index >= 0 && index < characters.Count)
                {
                    return characters[index];
                }
                throw new ArgumentOutOfRangeException("index");
            }
        }

        /// <summary>
        /// Gets the name of this character set.
        /// </summary>
        public
        string
        Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets an enumeration of the characters in this set.
        /// </summary>
        public
        IEnumerable<char>
        Characters
        {
            get
            {
                // The stored list itself is returned, in the order it was built.
                return characters;
            }
        }
    }
}
