/*
 * Base for named types. AliasName falls back to Name, and subclasses can override Link to resolve
 * their stored type indexes against a table of known types through LinkType.
 */
using System;
using System.Collections.Generic;

namespace ASAP2Generator.Ieee695
{
  public abstract class Type
  {
    private string name;
    private string aliasName;

    public Type()
    {
    }

    public Type(string name)
    {
      this.name = name;
    }

    public string Name
    {
      get
      {
        return name;
      }

      set
      {
        name = value;
      }
    }

    public string AliasName
    {
      get
      {
        // A null or empty alias reports the plain name instead.
        return string.IsNullOrEmpty(aliasName) ? name : aliasName;
      }

      set
      {
        aliasName = value;
      }
    }

    internal virtual void Link(Dictionary<int, Type> types)
    {
    }

    protected internal Type LinkType(int typeIndex, Dictionary<int, Type> types)
    {
      // Index 0 means no type and yields null, and so does an index that is missing from the
      // table.
      if (typeIndex == 0)
      {
        return null;
      }

      Type t;

      if (types.TryGetValue(typeIndex, out t))
      {
        return t;
      }

      return null;
    }

    public virtual Type GetUnderlyingType()
    {
      return this;
    }
  }
}
