/*
 * Resolves each measurement's dotted symbol, such as a variable name followed by member names,
 * into a numeric address taken from the variables of the loaded modules. The constructor flattens
 * every module's variables into one name-keyed table. Update(Project) runs the per-measurement
 * update for each measurement, and that update hands the symbol to Lookup. Lookup starts at the
 * named variable's Address and adds one member offset for each further dotted token. Failures are
 * gathered and reported together rather than stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ASAP2Generator.Ieee695;

namespace ASAP2Generator
{
    internal class AddressUpdater
    {
        /// <summary>
        /// Filled once by the constructor and only read afterwards, so modules loaded later are not
        /// seen.
        /// </summary>
        private Dictionary<string, Variable> variables = new Dictionary<string, Variable>();

        public AddressUpdater(Dictionary<string, Module> modules)
        {
            foreach (var module in modules.Values)
            {
                foreach (var variable in module.Variables.Values)
                {
                    // When two modules declare the same variable name, the one met first while
                    // enumerating the modules keeps the slot and later ones are ignored.
                    if (!variables.ContainsKey(variable.Name))
                    {
                        variables.Add(variable.Name, variable);
                    }
                }
            }
        }

        /// <summary>
        /// A failing measurement does not stop the rest. It keeps whatever Address it had before,
        /// and all failures are thrown together once every measurement has been tried.
        /// </summary>
        public void Update(Project project)
        {
            if (project == null) { throw new ArgumentNullException("project");}

            // Each entry is one measurement's failure, kept so one bad symbol does not hide the
            // others.
            var failures = new List<Exception>();

            foreach (var measurement in project.Measurements)
            {
                try
                {
                    Update(measurement);
                }
                catch (Exception ex)
                {
                    failures.Add(ex);
                }
            }

            if (failures.Count > 0)
            {
                // Messages are joined one per line, and only the first collected exception becomes
                // the InnerException.
                throw new InvalidOperationException(string.Join(Environment.NewLine, failures.Select(f => f.Message).ToArray()), failures[0]);
            }
        }

        private void Update(Measurement measurement)
        {
            // A null or empty symbol fails here before any lookup, so Address is not touched.
            if (string.IsNullOrEmpty(measurement.Symbol))
            {
                throw new InvalidOperationException(string.Format("Measurement '{0}' symbol is not defined.", measurement.Name));
            }
            measurement.Address = Lookup(measurement.Symbol);
        }

        /// <summary>
        /// Splits the symbol on '.', takes the first token as a variable name and walks the
        /// remaining tokens as nested aggregate members, summing their offsets onto the variable's
        /// Address.
        /// </summary>
        private int Lookup(string symbol)
        {
            /* parse symbol */
            var tokens = symbol.Split(new[] { '.' });
            var tokenEnumerator = tokens.GetEnumerator();
            if (!tokenEnumerator.MoveNext())
            {
                throw new InvalidOperationException("Missing variable name in symbol.");
            }

            /* lookup variable */
            var token = (tokenEnumerator.Current as string);
            Variable variable;
            // The first token must be a top-level variable name, matched case-sensitively by the
            // dictionary's default comparer; its Address is the base for all offsets below.
            if (!variables.TryGetValue(token, out variable))
            {
                throw new InvalidOperationException(string.Format("Could not find variable name '{0}' in symbol file.", token));
            }

            /* find the value */
            var address = variable.Address;
            var type = variable.UnderlyingType;
            // Each further token goes one level deeper. For "engine.cfg.rpm" the result is
            // engine's Address plus cfg's offset within engine's type plus rpm's offset within
            // cfg's type.
            while (tokenEnumerator.MoveNext())
            {
                var aggregate = type as Aggregate;
                if (aggregate == null)
                {
                    throw new InvalidOperationException(string.Format("The symbol '{0}' indicates aggregate, however, variable type is not aggregate.", symbol));
                }

                token = tokenEnumerator.Current as string;
                var member = aggregate.FindMember(token);
                if (member == null)
                {
                    throw new InvalidOperationException(string.Format("Could not find aggregate member '{0}' within aggregate type '{1}' for symbol '{2}'.", 
                        token, aggregate.Name, symbol));
                }

                // The member's type becomes the type searched for the next token, so a further
                // token after a non-aggregate member fails at the check above.
                type = member.UnderlyingType;
                var bitField = type as BitField;
                // A bitfield member is addressed through the storage unit that holds it rather
                // than its own offset.
                if (bitField != null)
                {
                    var baseType = bitField.BaseType;
                    if (baseType != null)
                    {
                        baseType = baseType.GetUnderlyingType();
                    }
                    if (baseType == null)
                    {
                        throw new InvalidOperationException(string.Format("Bitfield referenced in symbol '{0}' has an unknown type", symbol));
                    }

                    var simpleType = baseType as SimpleType;
                    if (simpleType == null)
                    {
                        throw new InvalidOperationException();
                    }

                    // Only storage units of 1, 2, 4 or 8 are accepted, so the rounding below
                    // aligns to a plain integer width.
                    if (simpleType.Size != 1 && simpleType.Size != 2 && simpleType.Size != 4 && simpleType.Size != 8)
                    {
                        throw new InvalidOperationException();
                    }

                    // Rounds the offset down to a multiple of the unit size: Offset 6 with a
                    // 4-sized base gives 6 - 6 % 4 = 4.
                    int offset = member.Offset - (member.Offset % simpleType.Size);
                    address += offset;
                }
                else
                {
                    address += member.Offset;
                }

                type = member.UnderlyingType;
            }
            return address;
        }
    }
}
