using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Integration.Driver.Entities
{
    /// <summary>
    /// Представляет вектор в трехмерном пространстве Эвклида
    /// </summary>
    public class EuclideanVector
    {
        /// <summary>
        /// Объект Vector
        /// </summary>
        internal readonly Vector VectorObject;

        /// <summary>
        /// Wraps an existing library vector without copying it; the wrapper and its source share
        /// one object.
        /// </summary>
        internal EuclideanVector(Vector vectoObject)
        {
            this.VectorObject = vectoObject;
        }

        /// <summary>
        /// Инициализирует экземпляр нового вектора с размерными единицами измерения
        /// </summary>
        /// <param name="x">X-координата</param>
        /// <param name="y">Y-координата</param>
        /// <param name="z">Z-координата</param>
        public EuclideanVector(double x, double y, double z)
        {
            // No unit is given here, so the vector's unit is whatever the library assigns by
            // default.
            this.VectorObject = new Vector(x, y, z);
        }

        /// <summary>
        /// Инициализирует экземпляр нового вектора с размерными единицами измерения
        /// </summary>
        /// <param name="x">X-координата</param>
        /// <param name="y">Y-координата</param>
        /// <param name="z">Z-координата</param>
        /// <param name="unit">Единица измерения</param>
        public EuclideanVector(double x, double y, double z, string unit)
        {
            this.VectorObject = new Vector(x, y, z, unit);
        }

        /// <summary>
        /// Инициализирует экземпляр нового вектора с размерными единицами измерения
        /// </summary>
        /// <param name="x">Экземпляр величины X-координаты</param>
        /// <param name="y">Экземпляр величины Y-координаты</param>
        /// <param name="z">Экземпляр величины Z-координаты</param>
        public EuclideanVector(Quantity x, Quantity y, Quantity z)
        {
            // Only the wrapped library quantities are passed on; any unit reconciliation between
            // the three axes happens in the library.
            this.VectorObject = new Vector(x.QuantityObject, y.QuantityObject, z.QuantityObject);
        }

        /// <summary>
        /// Возвращает единицу измерения
        /// </summary>
        /// <remarks>
        /// Если значение равно <c>null</c> или <see cref="string.Empty"/>, значит, используется безразмерная величина
        /// </remarks>
        public string Unit
        {
            get
            {
                // A null unit is turned into an empty string, so both a null and an empty unit
                // mean a dimensionless vector.
                return (this.VectorObject.Unit == null)
                    ? string.Empty
                    : this.VectorObject.Unit.UnitSymbol;
            }
        }

        /// <summary>
        /// Возвращает координату X в системе измерений, выбранной по умолчанию
        /// </summary>
        public double X
        {
            get
            {
                // A plain double in the default measurement system; use QuantityX when the unit
                // must travel with the value.
                return this.VectorObject.X;
            }
        }

        /// <summary>
        /// Возвращает координату Y в системе измерений, выбранной по умолчанию
        /// </summary>
        public double Y
        {
            get
            {
                return this.VectorObject.Y;
            }
        }

        /// <summary>
        /// Возвращает координату Z в системе измерений, выбранной по умолчанию
        /// </summary>
        public double Z
        {
            get
            {
                return this.VectorObject.Z;
            }
        }

        /// <summary>
        /// Возвращает экземпляр величины X-координаты
        /// </summary>
        public Quantity QuantityX
        {
            get
            {
                // A new wrapper is built on every read, so two reads give distinct Quantity
                // objects that still compare equal through Equals.
                return new Quantity(this.VectorObject.QuantityX);
            }
        }

        /// <summary>
        /// Возвращает экземпляр величины Y-координаты
        /// </summary>
        public Quantity QuantityY
        {
            get
            {
                return new Quantity(this.VectorObject.QuantityY);
            }
        }

        /// <summary>
        /// Возвращает экземпляр величины Z-координаты
        /// </summary>
        public Quantity QuantityZ
        {
            get
            {
                return new Quantity(this.VectorObject.QuantityZ);
            }
        }

        /// <summary>
        /// Определяет равенство указанного объекта текущему объекту
        /// </summary>
        /// <param name="obj">Объект, сравниваемый с текущим</param>
        /// <returns>Значение <c>true</c>, если указанный объект равен текущему объекту, в противном случае — <c>false</c></returns>
        public override bool Equals(object obj)
        {
            // Only another EuclideanVector can be equal; null or a different type gives false.
            EuclideanVector value = (obj as EuclideanVector);

            if (value == null)
            {
                return false;
            }

            // Equals and GetHashCode both go to the wrapped vector, so equal vectors also hash
            // alike.
            return this.VectorObject.Equals(value.VectorObject);
        }

        /// <summary>
        /// Служит в качестве хэш-функции для определенного типа. 
        /// Пригоден для использования в хэш-таблицах и деревьях, например.
        /// </summary>
        /// <returns>Хэш-код</returns>
        public override int GetHashCode()
        {
            return this.VectorObject.GetHashCode();
        }

        /// <summary>
        /// Возвращает строковое представление текущего объекта со координатами X, Y, Z
        /// </summary>
        /// <returns>Строка, содержащая X, Y, Z координаты объекта</returns>
        public override string ToString()
        {
            return this.VectorObject.ToString();
        }
    }
}
