/*
 * Wraps a SerializationInfo so that Get<T> returns default(T) instead of throwing
 * SerializationException when the named value is absent; other exceptions still propagate.
 * GetSerializationInfo returns the wrapped instance.
 */
using System.Runtime.Serialization;


public class SerializationInfoExtended
{
    private SerializationInfo info = null;

    public SerializationInfoExtended(SerializationInfo info)
    {

        this.info = info;
    }

    public T Get<T>(string Name)
    {
        T value;
        value = default(T);

        try
        {
            value = (T)this.info.GetValue(Name, typeof(T));
        }
        catch (System.Runtime.Serialization.SerializationException)
        {
            value = default(T);
        }
        return value;

    }

    public SerializationInfo GetSerializationInfo()
    {
        return this.info;
    }
}
