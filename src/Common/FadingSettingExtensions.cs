using System;
using System.Linq;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// Provides extension methods for FadingSetting&lt;T&gt; object used by fading features.
    /// </summary>
    internal static class FadingSettingExtensions
    {
        #region Default Delegates
        #region Default Query
        /// <summary>
        /// Default FadingSetting&lt;T&gt; query method (default value of T).
        /// </summary>
        /// <typeparam name="T">Setting Type</typeparam>
        /// <returns>Default value of T</returns>
        private static T _defaultQuery<T>(params int[] indexes)
        {
            return default(T);
        }
        #endregion
        #region Default Command
        /// <summary>
        /// Used when no command is given, so writes are discarded.
        /// </summary>
        private static void _defaultCommand<T>(T value, params int[] indexes)
        {            
        }
        #endregion
        #endregion
        #region FadingSetting<T> Register Command/Query Extensions
        /// <summary>
        /// Each call adds handlers with +=, so registering the same setting twice runs both
        /// commands, and the later query's value overwrites the earlier one.
        /// </summary>
        public static void Register<T>(
            this FadingSetting<T> setting,
            Action<T, int[]> command,
            Func<int[], T> query)
        {
            // Tolerate null commands and queries
            command = command ?? _defaultCommand<T>;
            // A missing query makes reads return default(T), e.g. 0 for int or null for a
            // reference type.
            query = query ?? _defaultQuery<T>;

            // Register command handler
            setting.Command += (o, e) =>
            {
                // The whole index list is passed as a new array, so any count, including none, is
                // accepted here.
                command(e.Value, e.Indexes.ToArray());
            };

            // Register query handler
            setting.Query += (o, e) =>
            {
                e.Value = query(e.Indexes.ToArray());
            };
        }

        public static void Register<T>(
            this FadingSetting<T> setting,     
            Action<T, int> command,
            Func<int, T> query)
        {
            // Tolerate null commands and queries
            command = command ?? ((t, i) => { return; });
            query = query ?? (i => { return default(T); });

            // Register command handler
            setting.Command += (o, e) =>
                {
                    // The event must carry at least one index, or ToArray()[0] throws
                    // IndexOutOfRangeException; any further indexes are ignored.
                    command(e.Value, e.Indexes.ToArray()[0]);
                };

            // Register query handler
            setting.Query += (o, e) =>
                {
                    e.Value = query(e.Indexes.ToArray()[0]);
                };
        }

        public static void Register<T>(
            this FadingSetting<T> setting,   
            Action<T, int, int> command,
            Func<int, int, T> query)
        {
            // Tolerate null commands and queries
            command = command ?? ((t, i, j) => { return; });
            query = query ?? ((i, j) => { return default(T); });

            // Register command handler
            setting.Command += (o, e) =>
            {
                // Needs at least two indexes; only the first two reach the command, and the query
                // handler below follows the same rule.
                command(e.Value, e.Indexes.ToArray()[0], e.Indexes.ToArray()[1]);
            };

            // Register query handler
            setting.Query += (o, e) =>
            {
                e.Value = query(e.Indexes.ToArray()[0], e.Indexes.ToArray()[1]);
            };
        }

        public static void Register<T>(
            this FadingSetting<T> setting,    
            Action<T, int, int, int> command,
            Func<int, int, int, T> query)            
        {
            // Tolerate null commands and queries
            command = command ?? ((t, i, j, k) => { return; });
            query = query ?? ((i, j, k) => { return default(T); });

            // Register command handler
            setting.Command += (o, e) =>
            {
                // Needs at least three indexes; extras are dropped, and the query handler below
                // reads them the same way.
                command(e.Value, e.Indexes.ToArray()[0], e.Indexes.ToArray()[1], e.Indexes.ToArray()[2]);
            };

            // Register query handler
            setting.Query += (o, e) =>
            {
                e.Value = query(e.Indexes.ToArray()[0], e.Indexes.ToArray()[1], e.Indexes.ToArray()[2]);
            };
        }
        #endregion
    }
}
