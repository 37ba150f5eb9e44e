/*
 * Models a serializable conversion table: a list of input-to-output entries plus an optional
 * default. Numerical and Interpolation select the ConversionType that the table reports.
 * ValuesAbstract turns the entries and the default into one summary string. Name, KeyName, State,
 * OriginalName and ManualFlag are stored here with no further logic.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ASAP2Generator
{
  [Serializable()]
  public class VerbalConversionTable
  {
    private string defaultValue;
    /// <summary>
    /// The list is created up front and exposed only through a getter, so callers fill it in place
    /// rather than replacing it.
    /// </summary>
    private List<VerbalConversionTableValue> values = new List<VerbalConversionTableValue>();
    private string longIdentifier;
    private string name;
    private string keyName;
    private int state;
    private string originalName;
    private bool manualFlag;
    private bool numerical;
    private bool interpolation;

    public VerbalConversionTable()
    {
    }

    public VerbalConversionTable(string name)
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

    public string LongIdentifier
    {
      get
      {
        return longIdentifier;
      }

      set
      {
        longIdentifier = value;
      }
    }

    public List<VerbalConversionTableValue> Values
    {
      get
      {
        return values;
      }
    }

    public string DefaultValue
    {
      get
      {
        return defaultValue;
      }

      set
      {
        defaultValue = value;
      }
    }

    public string KeyName
    {
      get
      {
        return keyName;
      }

      set
      {
        keyName = value;
      }
    }

    public ConversionType ConversionType
    {
      get
      {
        // A non-numerical table is TAB_VERB whatever Interpolation says. A numerical table is
        // TAB_INTP with interpolation and TAB_NOINTP without it.
        if (!numerical)
        {
          return ConversionType.TAB_VERB;
        }
        else
        {
          if (interpolation)
          {
            return ConversionType.TAB_INTP;
          }
          else
          {
            return ConversionType.TAB_NOINTP;
          }
        }
      }
    }

    public int State
    {
      get
      {
        return state;
      }

      set
      {
        state = value;
      }
    }

    public string OriginalName
    {
      get
      {
        return originalName;
      }

      set
      {
        originalName = value;
      }
    }

    public bool ManualFlag
    {
      get
      {
        return manualFlag;
      }

      set
      {
        manualFlag = value;
      }
    }

    public bool Numerical
    {
      get
      {
        return numerical;
      }

      set
      {
        numerical = value;
      }
    }

    public bool Interpolation
    {
      get
      {
        return interpolation;
      }

      set
      {
        interpolation = value;
      }
    }

    public string ValuesAbstract
    {
      get
      {
        StringBuilder sb = new StringBuilder();

        foreach (VerbalConversionTableValue value in values)
        {
          if (sb.Length > 0)
          {
            sb.Append(", ");
          }

          // A range is written in brackets and a single value plainly, so entries (1,1,On) and
          // (2,5,Mid) give "1=On, [2,5]=Mid".
          string input = value.Input != value.Input2 ? "[" + value.Input + "," + value.Input2 + "]" : value.Input.ToString();

          sb.AppendFormat("{0}={1}", input, value.Output);
        }

        // A null or empty default is left out. With default Off, the example above ends in ",
        // default=Off", and an empty table with no default yields an empty string.
        if (!string.IsNullOrEmpty(defaultValue))
        {
          if (sb.Length > 0)
          {
            sb.Append(", ");
          }

          sb.AppendFormat("default={0}", defaultValue);
        }

        return sb.ToString();
      }
    }
  }
}
