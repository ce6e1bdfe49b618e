// Stand-in for DevExpress.Data.Filtering criteria: a property compared with a value, tested on loaded objects.
using System;
using System.Globalization;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType
    {
        /// <summary>
        /// Only Equal is defined here, unlike DevExpress, whose BinaryOperatorType also has
        /// NotEqual, Greater, Less and more, so Fit tests equality alone.
        /// </summary>
        Equal
    }

    public abstract class CriteriaOperator
    {
        public abstract bool Fit(object target);
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value, BinaryOperatorType operatorType)
        {
            PropertyName = propertyName;
            Value = value;
            OperatorType = operatorType;
        }

        public string PropertyName { get; private set; }
        public object Value { get; private set; }
        public BinaryOperatorType OperatorType { get; private set; }

        public override bool Fit(object target)
        {
            var property = target.GetType().GetProperty(PropertyName ?? string.Empty);
            if (property == null)
                throw new InvalidOperationException(string.Format("The criterion names the property '{0}', which {1} does not have.", PropertyName, target.GetType().Name));
            object actual = property.GetValue(target, null);
            object expected = Value == null || actual == null ? Value : Convert.ChangeType(Value, actual.GetType(), CultureInfo.InvariantCulture);
            return Equals(actual, expected);
        }
    }
}
