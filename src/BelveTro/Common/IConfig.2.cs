/*
 * Contract for a configuration store. It offers typed reads by key and target type, writes for
 * int, string and bool values, and indexers for a typed read and an untyped write.
 */
using System;
using Microsoft.Win32;

namespace BelveTro.Common
{
    /// <summary>
    /// Interface for some configuration keepers
    /// </summary>
    public interface IConfig
    {
        object GetValue(string Key, Type Type);
        void SetValue(string Key, int Val);
        void SetValue(string Key, string Val);
        void SetValue(string Key, bool Val);

        object this[string Key, Type Type]
        {
            get;
        }

        object this[string Key]
        {
            set;
        }
    }
}
