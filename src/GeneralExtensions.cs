using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Collections;
using System.Linq.Expressions;

//////////////////////////////////////////////////////////////
// General Extension Methods
//
// contains a collection of general usefull extensions
//
// 9 JUL 2010 v1.0
//////////////////////////////////////////////////////////////
namespace SyleLio.Extensions
{
    public static class GeneralExtensions
    {

        /// <summary>
        /// Checks if given type  is implementing the given interface
        /// </summary>
        /// <param name="t"></param>
        /// <param name="interF"></param>
        /// <returns></returns>
        public static bool Implements(this Type t, Type interF)
        {
            // Only interfaces that t itself implements or inherits count; an open generic such as
            // IList<> never matches a closed IList<int>, and a type compared to itself returns
            // false unless it is listed as an interface.
            return t.GetInterfaces().Any(x => x == interF);
        }


        /// <summary>
        /// Compares types, also by comparing subclasses
        /// </summary>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>

        public static bool IsClassOrSubclassOf(this Type t1, Type t2)
        {
            // IsSubclassOf alone returns false for the same type and for interfaces, so equality
            // is checked first; interfaces t1 implements still return false.
            return (t1 == t2) || t1.IsSubclassOf(t2);
        }

        /// <summary>
        /// Extension method that returns the elements of an IEnumerable that are distinct by a given key
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <returns></returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>
                                    (this IEnumerable<TSource> source,
                                    Func<TSource, TKey> keySelector)
        {
            // The set lives for one enumeration, so each foreach over the result starts fresh; the
            // first element with a given key wins and later ones are dropped.
            HashSet<TKey> knownKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                // Add returns false for a key already seen, which skips duplicates in one lookup.
                if (knownKeys.Add(keySelector(element)))
                {
                    yield return element;
                }

            }

        }

        /// <summary>
        /// Extension method that allows an IList to be populated from any IEnumerable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <param name="items"></param>
        public static void AddMany<T>(this IList<T> collection, IEnumerable<T> items)
        {
            foreach (var value in items)
            {
                collection.Add(value);
            }
        }

        /// <summary>
        /// Extension method that returns a collection from a given IEnumerable by cloning its contents
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ObservableCollection<T> DeepCopy<T>(this IEnumerable<T> list)
            where T : ICloneable
        {
            // Clone returns object, so Cast is needed to get T back; a Clone that returns another
            // type throws InvalidCastException while the collection is built.
            return new ObservableCollection<T>(
                list.Select(x => x.Clone()).Cast<T>());
        }
        /// <summary>
        /// Extension method that checks if all values in an IEnumerable are equal
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="values"></param>
        /// <returns>bool</returns>

        public static bool AllElementsEqualC<T>(this IEnumerable<T> values) where T : class
        {
            // first stays null until a non-null element appears, so leading nulls are skipped and
            // an empty or all-null sequence returns true.
            T first = default(T);

            foreach (var current in values)
            {
                if (first == null)
                {
                    first = current;
                }
                // Null elements are ignored, so { a, null, a } counts as all equal.
                if (current != null && !current.Equals(first))
                {
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// This is useful for getting an error message out of an exception
        /// Since InnerException can be recursive, it returns a string with all messages from the inner exceptin included
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string GetAllMessages(this Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            Exception temp = ex;
            do
            {
                sb.AppendLine(temp.Message);
                // For an AggregateException its own InnerException is only the first of
                // InnerExceptions, so each inner is walked instead and the chain stops here to
                // avoid listing the first one twice.
                if (temp is AggregateException)
                {
                    //ASYNC FUNCTIONS RETURN AN AGGREGATE EXCEPTION, WHEN INNER EX HAS CONTENT
                    foreach (var ie in (temp as AggregateException).InnerExceptions)
                    {
                        // Recursion handles nested aggregates; each message ends with its own line
                        // break from AppendLine.
                        sb.Append(ie.GetAllMessages());
                    }
                    temp = null;
                }
                else
                {
                    temp = temp.InnerException;
                }

            } while (temp != null);
            return sb.ToString();
        }

        public static IEnumerable<string> GetAllStackTraces(this Exception ex)
        {
            List<string> lstReturn = new List<string>();
            Exception temp = ex;
            do
            {
                // ToString includes type, message and stack trace, and for outer exceptions also
                // the inner ones, so text can repeat across entries.
                lstReturn.Add(temp.ToString());
                if (temp is AggregateException)
                {
                    //ASYNC FUNCTIONS RETURN AN AGGREGATE EXCEPTION, WHEN INNER EX HAS CONTENT
                    foreach (var ie in (temp as AggregateException).InnerExceptions)
                    {
                        // Same aggregate handling as GetAllMessages: each inner chain is added in
                        // order and the outer loop stops.
                        lstReturn.AddRange(ie.GetAllStackTraces());
                    }
                    temp = null;
                }
                else
                {
                    temp = temp.InnerException;
                }

            } while (temp != null);
            return lstReturn;
        }
        


    }


}
