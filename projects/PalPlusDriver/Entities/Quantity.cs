using System;

namespace Telbezo.Palplus.Integration.Driver.Entities
{
    /// <summary>
    /// Представляет величину с размерной единицей измерения
    /// </summary>
    public class Quantity
    {
        /// <summary>
        /// Объект Quantity
        /// </summary>
        internal readonly Base.Units.Quantity QuantityObject;

        /// <summary>
        /// Wraps a library quantity as is; every operator result comes back through this
        /// constructor.
        /// </summary>
        internal Quantity(Base.Units.Quantity value)
        {
            this.QuantityObject = value;
        }

        /// <summary>
        /// Инициализирует экземпляр новой величины на основе числового значения в единице измерения по умолчанию
        /// </summary>
        /// <param name="value">Числовое значение</param>
        public Quantity(double value)
        {
            // Uses the library's no-unit entry, so the result is dimensionless.
            this.QuantityObject = new Base.Units.Quantity(value, Base.Units.UnitPool.NoUnit);
        }

        /// <summary>
        /// Инициализирует экземпляр новой величины на основе копирования значения другого экземпляра величины
        /// </summary>
        /// <param name="value">Значение</param>
        public Quantity(Quantity value)
        {
            // Built from Value and the Unit symbol, so the copy is a fresh library object in the
            // same unit; a null argument throws NullReferenceException here.
            this.QuantityObject = new Base.Units.Quantity(value.Value, value.Unit);
        }

        /// <summary>
        /// Инициализирует экземпляр новой величины по числовому значению и символу размерной единицы
        /// </summary>
        /// <param name="value">Числовое значение</param>
        /// <param name="unit">Символ единицы длины</param>
        public Quantity(double value, string unit)
        {
            // The unit symbol is handed to the library as is; an unknown symbol is rejected there,
            // not here.
            this.QuantityObject = new Base.Units.Quantity(value, unit);
        }

        /// <summary>
        /// Возвращает числовое значение без единиц измерения, используя внутренние единицы измерения
        /// </summary>
        public double Value
        {
            get
            {
                // Reads ValueUnit, the number expressed in the quantity's own unit, which differs
                // from ValueSI unless the unit is already SI.
                return this.QuantityObject.ValueUnit;
            }
        }

        /// <summary>
        /// Возвращает числовое значение без единиц измерения, используя международную систему единиц СИ
        /// </summary>
        public double ValueSI
        {
            get
            {
                return this.QuantityObject.ValueSI;
            }
        }

        /// <summary>
        /// Возвращает символ единицы измерения
        /// </summary>
        public string Unit
        {
            get
            {
                // Unlike the vector and cuboid wrappers, this has no null check on Unit, so it
                // relies on every quantity carrying a unit object.
                return this.QuantityObject.Unit.UnitSymbol;
            }
        }

        /// <summary>
        /// Возвращает символ единицы измерения из множества значений единиц измерения международной системы единиц СИ
        /// </summary>
        public string UnitSI
        {
            get
            {
                return this.QuantityObject.Unit.SIUnitSymbol;
            }
        }

        /// <summary>
        /// Указывает, является ли символ указанной единицы измерения соответствием величины
        /// </summary>
        /// <param name="unitSymbol">Символ единицы измерения</param>
        /// <returns>true, если символ указанной единиы измерения соответствует, в противном случае false</returns>
        public bool SupportsUnitSymbol(string unitSymbol)
        {
            return this.QuantityObject.Unit.SupportsUnitSymbol(unitSymbol);
        }

        /// <summary>
        /// Конвертирует текущую величину в новую величину, выраженную в НОВЫХ единицах измерения
        /// </summary>
        /// <param name="unit">Символ единицы измерения</param>
        /// <returns>Новое значение, выраженное в НОВЫХ единицах измерения</returns>
        /// <exception cref="ArgumentNullException"><paramref name="unit"/> равно null</exception>
        /// <exception cref="ArgumentException"><paramref name="unit"/> равно <see cref="String.Empty"/></exception>
        /// <exception cref="InvalidOperationException"><paramref name="unit"/> не представляет допустимый символ единицы измерения</exception>
        public Quantity ConvertTo(string unit)
        {
            // Если unit равно null, выбрасываем исключение
            if (unit == null)
            {
                // The null check is done first so that null gives ArgumentNullException rather
                // than the ArgumentException below.
                throw new ArgumentNullException("unit");
            }

            // Если unit равно String.Empty, выбрасываем исключение
            if (string.IsNullOrEmpty(unit))
            {
                // By this point only the empty string can reach this branch.
                throw new ArgumentException("unit cannot be empty");
            }

            // The comparison is ordinal and case-sensitive, so an equivalent symbol spelled
            // differently still goes through conversion.
            if (this.Unit.Equals(unit))
            {
                // Если к той же самой единице конвертируем - просто возвращаем себя
                return this;
            }
            else
            {
                // A new quantity is made only when the unit differs; a same-unit call returns this
                // instance rather than a copy.
                return new Quantity(this.QuantityObject.ConvertTo(unit));
            }
        }

        /// <summary>
        /// Преобразовывает числовое значение секунд в равноценный объект <see cref="System.TimeSpan"/>
        /// </summary>
        /// <returns>Объект TimeSpan, равноценный числовому значению секунд</returns>
        public TimeSpan ToTimeSpan()
        {
            // Converts to seconds first and then goes through the implicit double operator, which
            // reads Value in the converted unit; for example 2 min becomes 120 s, giving a
            // 120-second TimeSpan.
            return TimeSpan.FromSeconds((double)this.ConvertTo("s"));
        }

        /// <summary>
        /// Возвращает строковое представление текущего объекта со числовым значением и единицами измерения
        /// </summary>
        /// <returns>Строка представляющая числовое значение с единицами измерения</returns>
        public override string ToString()
        {
            return this.QuantityObject.ToString();
        }

        /// <summary>
        /// Определяет равенство указанного объекта текущему объекту
        /// </summary>
        /// <param name="obj">Объект, сравниваемый с текущим</param>
        /// <returns>Значение <c>true</c>, если указанный объект равен текущему объекту, в противном случае — <c>false</c></returns>
        public override bool Equals(object obj)
        {
            // A null argument is caught first so that the is-check and cast below always get a
            // real object.
            if (obj == null)
            {
                return false;
            }

            if (!(obj is Quantity))
            {
                return false;
            }

            // The is-check above ensures this cast cannot throw.
            Quantity value = (Quantity)obj;
            return this.QuantityObject.Equals(value.QuantityObject);
        }

        /// <summary>
        /// Служит в качестве хэш-функции для определенного типа. 
        /// Пригоден для использования в хэш-таблицах и деревьях, например.
        /// </summary>
        /// <returns>Хэш-код</returns>
        public override int GetHashCode()
        {
            return this.QuantityObject.GetHashCode();
        }

        /// <summary>
        /// Одно из методов перегрузки, позволяющих сравнить два объекта класса <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/>
        /// </summary>
        /// <param name="op1">Первый операнд</param>
        /// <param name="op2">Второй операнд</param>
        /// <returns>Значение true, если указанные операнды равны, в противном случае — false.</returns>
        public static bool operator ==(Quantity op1, Quantity op2)
        {
            // ReferenceEquals is used because op1 == null would call this operator again and
            // recurse without end.
            if (object.ReferenceEquals(op1, null))
            {
                // Если обе величины равны Null - считаем их равными, 
                // если только одна величина указывает на Null - считаем их неравными
                return (object.ReferenceEquals(op2, null) == true);
            }
            else
            {
                // op2 may still be null here; Equals handles that and returns false.
                return op1.Equals(op2);
            }
        }

        /// <summary>
        /// Одно из методов перегрузки, позволяющих сравнить два объекта класса <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/>
        /// </summary>
        /// <param name="op1">Первый операнд</param>
        /// <param name="op2">Второй операнд</param>
        /// <returns>Значение true, если указанные операнды не равны, в противном случае — false.</returns>
        public static bool operator !=(Quantity op1, Quantity op2)
        {
            // Defined through == so the two operators can never disagree, including for null.
            return !(op1 == op2);
        }

        /// <summary>
        /// Неявный оператор для конвертирования класса <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/> в значение типа <see cref="System.Double"/>
        /// </summary>
        /// <param name="quantity">Конвертируемое значение</param>
        /// <returns>Числовое значение в единицах измерения по умолчанию</returns>
        public static implicit operator double(Quantity quantity)
        {
            // Implicit conversion drops the unit and returns the number in the quantity's own
            // unit; a null quantity throws NullReferenceException.
            return quantity.Value;
        }

        /// <summary>
        /// Одно из методов перегрузки, выполняющих сложение двух объектов класса <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/>
        /// </summary>
        /// <param name="op1">Первое слагаемое</param>
        /// <param name="op2">Второе слагаемое</param>
        public static Quantity operator +(Quantity op1, Quantity op2)
        {
            // This null test runs the overloaded == above, which does not recurse because it uses
            // ReferenceEquals.
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            // Combining units, or rejecting incompatible ones, is left to the library's operator.
            return new Quantity(op1.QuantityObject + op2.QuantityObject);
        }

        /// <summary>
        /// Одно из методов перегрузки, выполняющих сложение двух объектов класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Первое слагаемое (<see cref="Quantity"/>)</param>
        /// <param name="op2">Второе слагаемое (double)</param>
        /// <returns>Сумма (<see cref="Quantity"/>)</returns>
        public static Quantity operator +(Quantity op1, double op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            // The bare double is taken to be in op1's own unit; for example 5 m + 2 gives 7 m.
            return new Quantity(op1.QuantityObject + new Base.Units.Quantity(op2, op1.Unit));
        }

        /// <summary>
        /// Одно из методов перегрузки, выполняющих вычетание двух объектов класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Уменьшаемое</param>
        /// <param name="op2">Вычетание</param>
        public static Quantity operator -(Quantity op1, Quantity op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            return new Quantity(op1.QuantityObject - op2.QuantityObject);
        }

        /// <summary>
        /// Одно из методов перегрузки, выполняющих вычетание двух объектов класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Уменьшаемое (<see cref="Quantity"/>)</param>
        /// <param name="op2">Вычетание (double)</param>
        /// <returns>Разница (<see cref="Quantity"/>)</returns>
        public static Quantity operator -(Quantity op1, double op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            // As with addition, the double is read in op1's unit: 5 m - 2 gives 3 m.
            return new Quantity(op1.QuantityObject - new Base.Units.Quantity(op2, op1.Unit));
        }

        /// <summary>
        /// Метод перегрузки, вычитающий из нуля указанное значение
        /// </summary>
        /// <param name="op">Указанное значение</param>
        /// <returns>Разница (<see cref="Quantity"/>)</returns>
        public static Quantity operator -(Quantity op)
        {
            if (op == null)
            {
                throw new ArgumentNullException("op");
            }

            // Negation is left to the library, so the unit stays the same and only the sign
            // changes.
            return new Quantity(op.QuantityObject.Negate());
        }

        /// <summary>
        /// Одно из методов перегрузки, перемножающих два объекта класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Первый множитель</param>
        /// <param name="op2">Второй множитель</param>
        public static Quantity operator *(Quantity op1, Quantity op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            return new Quantity(op1.QuantityObject * op2.QuantityObject);
        }

        /// <summary>
        /// Одно из методов перегрузки, перемножающих два объекта класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Первый множитель (double)</param>
        /// <param name="op2">Второй множитель (<see cref="Quantity"/>)</param>
        public static Quantity operator *(double op1, Quantity op2)
        {
            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            // A scalar factor scales the value and leaves the unit to the library.
            return new Quantity(op1 * op2.QuantityObject);
        }

        /// <summary>
        /// Одно из методов перегрузки, перемножающих два объекта класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Первый множитель (<see cref="Quantity"/>)</param>
        /// <param name="op2">Второй множитель (double)</param>
        public static Quantity operator *(Quantity op1, double op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            return new Quantity(op1.QuantityObject * op2);
        }

        /// <summary>
        /// Одно из методов перегрузки, выполняющих деление двух объектов класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Делимое</param>
        /// <param name="op2">Делитель</param>
        public static Quantity operator /(Quantity op1, Quantity op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            // Quantity-by-quantity division delegates the zero-divisor case to the library; only
            // division by a bare double is checked here.
            return new Quantity(op1.QuantityObject / op2.QuantityObject);
        }

        /// <summary>
        /// Одно из методов перегрузки, выполняющих деление двух объектов класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Делимое (double)</param>
        /// <param name="op2">Делитель (<see cref="Quantity"/>)</param>
        public static Quantity operator /(double op1, Quantity op2)
        {
            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            // A zero divisor inside op2 is not checked here; how it is handled depends on the
            // library.
            return new Quantity(op1 / op2.QuantityObject);
        }

        /// <summary>
        /// Одно из методов перегрузки, выполняющих деление двух объектов класса <see cref="Quantity"/>
        /// </summary>
        /// <param name="op1">Делимое (<see cref="Quantity"/>)</param>
        /// <param name="op2">Делитель (double)</param>
        public static Quantity operator /(Quantity op1, double op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            // An exact zero throws here, but a tiny nonzero divisor passes and may give a very
            // large result.
            if (op2 == 0)
            {
                // The string passed is the exception message, not a parameter name.
                throw new DivideByZeroException("op2");
            }

            return new Quantity(op1.QuantityObject / op2);
        }

        /// <summary>
        /// Возводит указанное значение (<see cref="Quantity"/>) в указанную степень
        /// </summary>
        /// <param name="op1">Первый операнд (<see cref="Quantity"/>)</param>
        /// <param name="exp2">Второй операнд (<see cref="System.Int32"/>)</param>
        public static Quantity operator ^(Quantity op1, int exp2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            // The ^ operator is used here for integer power, not XOR; the exponent goes to the
            // library unchanged.
            return new Quantity(op1.QuantityObject ^ exp2);
        }

        /// <summary>
        /// Сравнивает два объекта
        /// </summary>
        public static bool operator >(Quantity op1, Quantity op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            // Ordering is decided by the library, which also deals with operands in different
            // units.
            return op1.QuantityObject > op2.QuantityObject;
        }

        /// <summary>
        /// Сравнивает два объекта
        /// </summary>
        public static bool operator >=(Quantity op1, Quantity op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            return op1.QuantityObject >= op2.QuantityObject;
        }

        /// <summary>
        /// Сравнивает два объекта
        /// </summary>
        public static bool operator <(Quantity op1, Quantity op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            return op1.QuantityObject < op2.QuantityObject;
        }

        /// <summary>
        /// Сравнивает два объекта
        /// </summary>
        public static bool operator <=(Quantity op1, Quantity op2)
        {
            if (op1 == null)
            {
                throw new ArgumentNullException("op1");
            }

            if (op2 == null)
            {
                throw new ArgumentNullException("op2");
            }

            return op1.QuantityObject <= op2.QuantityObject;
        }


        /// <summary>
        /// Преобразует строку, содержащую символы конвертации единиц и символы единиц, в экземпляр <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/>
        /// </summary>
        /// <param name="quantityExpression">Строка, содержащая символы конвертации единиц и символы единиц в формате "[числовое значение в единицах измерения по умолчанию] размерная единица измерения"</param>
        /// <returns>Результирующий объект <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/> </returns>
        public static Quantity Parse(string quantityExpression)
        {
            // No check on the string here; null, empty or malformed input is dealt with by the
            // library parser.
            return new Quantity(Telbezo.Palplus.Base.Units.Quantity.Parse(quantityExpression));
        }

        /// <summary>
        /// Преобразует строку, содержащую символы конвертации единиц и символы единиц, в экземпляр <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/>
        /// </summary>
        /// <param name="quantityExpression">Строка, содержащая символы конвертации единиц и символы единиц в формате "[числовое значение в единицах измерения по умолчанию] размерная единица измерения"</param>
        /// <param name="quantity">Результирующий объект <see cref="Telbezo.Palplus.Integration.Driver.Entities.Quantity"/> </param>
        /// <returns>Значение <c>true</c>, если <paramref name="quantityExpression"/> было проанализировано (успешно выполнено преобразование), в противном случае — <c>false</c></returns>
        public static bool TryParse(string quantityExpression, out Quantity quantity)
        {
            // The out value is cleared first so that a failed parse always leaves it null.
            quantity = null;
            try
            {
                // Only FormatException is caught; any other exception the parser throws, for
                // example on null input, still reaches the caller.
                quantity = Quantity.Parse(quantityExpression);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
