// Stand-in for the anti-cheat plug-in's obscured types (ObscuredInt, ObscuredBool): they hold the
// plain value and convert to and from it both ways.
public struct ObscuredInt
{
    private readonly int _value;

    private ObscuredInt(int value)
    {
        _value = value;
    }

    public static implicit operator ObscuredInt(int value)
    {
        return new ObscuredInt(value);
    }

    public static implicit operator int(ObscuredInt value)
    {
        return value._value;
    }

    public override string ToString()
    {
        return _value.ToString();
    }
}

public struct ObscuredBool
{
    private readonly bool _value;

    private ObscuredBool(bool value)
    {
        _value = value;
    }

    public static implicit operator ObscuredBool(bool value)
    {
        return new ObscuredBool(value);
    }

    public static implicit operator bool(ObscuredBool value)
    {
        return value._value;
    }

    public override string ToString()
    {
        return _value.ToString();
    }
}
