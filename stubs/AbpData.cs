// Stand-in for Volo.Abp.Data, which is not served: only the members this module calls.
using System;

namespace Volo.Abp.Data;

public class ConnectionStringNameAttribute : Attribute
{
    public string Name { get; }

    public ConnectionStringNameAttribute(string name)
    {
        Name = name;
    }
}
