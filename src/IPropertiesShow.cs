/*
 * Internal contract that shows the properties of an object passed to PropShow.
 */
namespace InternetOrder
{
    interface IPropertiesShow
    {
        void PropShow( object vOblect );

    }
}
