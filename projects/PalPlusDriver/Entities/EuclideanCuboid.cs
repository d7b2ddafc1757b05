using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Integration.Driver.Entities
{
    /// <summary>
    /// Представляет прямой параллелепипед, одно ребро которого параллельно оси X
    /// </summary>
    public class EuclideanCuboid
    {
        /// <summary>
        /// Объект Cuboid
        /// </summary>
        internal readonly Cuboid CuboidObject;

        /// <summary>
        /// Wraps an existing library cuboid without copying it, so this instance shares that object
        /// with the caller.
        /// </summary>
        internal EuclideanCuboid(Cuboid cuboidObject)
        {
            this.CuboidObject = cuboidObject;
        }

        /// <summary>
        /// Инициализирует экземпляр нового прямого параллелепипеда заданным вектором начала и размерами
        /// </summary>
        /// <param name="origin">Вектор начала</param>
        /// <param name="width">Ширина</param>
        /// <param name="depth">Глубина</param>
        /// <param name="height">Высота</param>
        public EuclideanCuboid(EuclideanVector origin, double width, double depth, double height)
        {
            // The origin's unit is carried into the library cuboid; Unit reads it back from the
            // origin, not from the dimensions.
            this.CuboidObject = new Cuboid(origin.VectorObject, width, depth, height);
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
                // A null unit on the origin is reported as an empty string, so callers only ever
                // see a non-null string here.
                return (this.CuboidObject.Origin.Unit == null)
                    ? string.Empty
                    : this.CuboidObject.Origin.Unit.UnitSymbol;
            }
        }

        /// <summary>
        /// Определяет равенство указанного объекта текущему объекту
        /// </summary>
        /// <param name="obj">Объект, сравниваемый с текущим</param>
        /// <returns>Значение <c>true</c>, если указанный объект равен текущему объекту, в противном случае — <c>false</c></returns>
        public override bool Equals(object obj)
        {
            // Equality is defined only between cuboids; any other type, or null, gives false
            // before the wrapped objects are compared.
            EuclideanCuboid value = (obj as EuclideanCuboid);

            if (value == null)
            {
                return false;
            }

            // Equality and the hash code both come from the wrapped cuboid, which keeps the two
            // consistent for hash tables.
            return this.CuboidObject.Equals(value.CuboidObject);
        }

        /// <summary>
        /// Служит в качестве хэш-функции для определенного типа. 
        /// Пригоден для использования в хэш-таблицах и деревьях, например.
        /// </summary>
        /// <returns>Хэш-код</returns>
        public override int GetHashCode()
        {
            return this.CuboidObject.GetHashCode();
        }

        /// <summary>
        /// Возвращает строковое представление текущего объекта со значениями: начальный вектор и размеры
        /// </summary>
        /// <returns>Строка, содержащая начальный вектор и размеры объекта</returns>
        public override string ToString()
        {
            return this.CuboidObject.ToString();
        }
    }
}
