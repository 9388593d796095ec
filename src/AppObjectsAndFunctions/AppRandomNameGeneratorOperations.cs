using System;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Makes readable names for new windows.
    /// </summary>
    public static class AppRandomNameGeneratorOperations
    {
        private static readonly string[] adjectives = { "Blue", "Quiet", "Bright", "Swift", "Golden", "Silver", "Gentle", "Brave", "Misty", "Sunny" };

        private static readonly string[] nouns = { "Falcon", "River", "Maple", "Comet", "Harbor", "Meadow", "Lantern", "Pebble", "Breeze", "Summit" };

        private static readonly Random random = new Random();

        private static int count;

        /// <summary>
        /// Returns a new name on every call: a random adjective and noun and a number that grows
        /// with each call, e.g. "Swift River 3", so no two names of a session are the same.
        /// </summary>
        public static string GetNewName()
        {
            count++;
            return adjectives[random.Next(adjectives.Length)] + " " + nouns[random.Next(nouns.Length)] + " " + count;
        }
    }
}
