using System;
using System.Collections.Generic;
using System.Text;
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Unit pool.
    /// </summary>
    public static class UnitPool
    {
        #region fields
        // unit pool
        private static readonly Dictionary<string, Unit> unitPool = new Dictionary<string, Unit>();
        /// <summary>
        /// Contains an empty unit.
        /// </summary>
        public static readonly Unit NoUnit = GetUnit("");
        #endregion fields     
        #region methods


        /// <summary>
        /// Gets the unit based on the unit specification and the precision.
        /// </summary>
        /// <param name="unit">The unit.</param>        
        /// <returns></returns>
        public static Unit GetUnit(string unit)
        {
            // The default precision of 15 is the maximum the overload below accepts.
            return GetUnit(unit, 15);
        }

        /// <summary>
        /// Gets in this system of units the SI unit for the category of the provided unit.
        /// </summary>
        /// <param name="unit">The unit speciefies the category of physical quantity.</param>
        /// <returns></returns>
        public static Unit GetSIUnit(string unit)
        {
            // The first entry in the unit's symbol list is treated as the SI unit of that
            // category.
            var u = GetUnit(unit);
            var siUnit = u.GetUnits()[0];
            var len = u.GetUnits().Length;

            // Fails only when the first symbol is empty and there are no alternatives; an empty
            // first symbol with more entries still passes and yields the empty unit.
            if (string.IsNullOrEmpty(siUnit) && (len <= 1))
                throw new UnitException("no SI unit found!");

            return GetUnit(siUnit);
        }


        /// <summary>
        /// Gets the unit with the specified unit specification and the
        /// given amout of decimal digits and precision.
        /// </summary>
        /// <param name="unit">The unit specification.</param>
        /// <param name="precision">Precision of the computations.</param>
        /// <returns>The resulting unit.</returns>
        public static Unit GetUnit(string unit, short precision)
        {
            // Only the upper bound is checked; zero and negative precision are accepted.
            if (precision > 15)
                throw new ArgumentOutOfRangeException("precision");      

            // Null is treated like the empty specification, so null and "" share one pooled unit.
            unit = unit ?? string.Empty;
            // Digits is always 15 here, so the pool key varies only by symbol and precision, e.g.
            // "mL|15|15".
            Unit u = FindInPool(unit, 15, precision);
            if (u == null)
            {
                // Check and insert are separate locked steps, so two threads can both create the
                // unit; the first insert wins and the second caller keeps its own unpooled
                // instance.
                u = Create(unit, 15, precision);
                AddToPool(u);
            }
            return u;
        }

        /// <summary>
        /// Adds the specified unit object to the unit pool.
        /// </summary>
        /// <param name="unitObject">Specified unit object.</param>
        private static void AddToPool(Unit unitObject)
        {
            // The key is built in the same "symbol|digits|precision" form as in FindInPool; both
            // must stay identical or lookups never hit.
            StringBuilder poolKey = new StringBuilder();
            poolKey.Append(unitObject.UnitSymbol);
            poolKey.Append('|');
            poolKey.Append(unitObject.Digits);
            poolKey.Append('|');
            poolKey.Append(unitObject.Precision);
            lock (unitPool)
            {
                var key = poolKey.ToString();
                // Duplicate keys are skipped because a concurrent creator may have inserted first.
                if (!unitPool.ContainsKey(key))
                    unitPool.Add(key, unitObject);
            }
        }

        /// <summary>
        /// Finds the in the unit pool.
        /// </summary>
        /// <param name="unit">The unit specification.</param>
        /// <param name="digits">The digits.</param>
        /// <param name="precision">The precision to be used.</param>
        /// <returns>
        /// The found unit or <code>null</code> otherwise.
        /// </returns>
        private static Unit FindInPool(string unit, short digits, short precision)
        {
            Unit u;
            // define what information represents a unit
            // => whats unique about that unit
            //
            StringBuilder poolKey = new StringBuilder();
            // Must match the key layout in AddToPool exactly.
            poolKey.Append(unit);
            poolKey.Append('|');
            poolKey.Append(digits);
            poolKey.Append('|');
            poolKey.Append(precision);

            // search for unit..
            lock (unitPool)
                unitPool.TryGetValue(poolKey.ToString(), out u);
            // Null when the unit is not pooled yet.
            return u;
        }

        /// <summary>
        /// Creates the unit with the specified unit specification with the given precison
        /// and a rounding value which goes down to the provided amount of decimal digits.
        /// </summary>
        /// <param name="unit">The unit specification.</param>
        /// <param name="digits">The digits.</param>
        /// <param name="precision">The precision to be used in computations.</param>
        /// <returns>
        /// The resulting unit.
        /// </returns>
        private static Unit Create(string unit, short digits, short precision)
        {
            Unit u;
            // Simple symbols come straight from the factory; anything else, such as "mL/min", goes
            // through the expression parser.
            if (UnitFactory.ContainsUnit(unit))
            {
                u = UnitFactory.GetUnit(unit);
                // The pooled unit keeps the exact requested text as its symbol, so it round-trips
                // to the same pool key.
                u.UnitSymbol = unit;
                u.Precision = precision;
                u.Digits = digits;                
            }
            else
            {
                // Parse input..
                UnitParserEval uteval = new UnitParserEval(unit);
                u = uteval.Evaluate;
                u.UnitSymbol = unit;
                u.Precision = precision;
                u.Digits = digits;

                // Parsed compositions keep the structure the caller wrote because simplification
                // is switched off.
                if (u is UnitComposition composition)
                    composition.AllowSimplify = false;
            }
            return u;
        }
        #endregion methods
    }
}
