/*
 * Persists an object and loads one back by its Type.
 */
using System;

namespace InternetOrder
{
    public interface IStorage
    {
        void Save( object obj );
        object Load( Type type );
    }
}
