using System;

namespace Velvenor.NetEcm.App.Common
{
    public class ReturnCode
    {
        public ReturnCode(int value,
                            ReturnCodeType codeType,
                            string name,
                            string description)
        {
            this.Value = value;
            this.CodeType = codeType;
            this.Name = name;
            this.Description = description;
        }

        public int Value { get; private set; }

        public ReturnCodeType CodeType { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// Name and Description compare ignoring case under the invariant culture. Value and
        /// CodeType must match exactly.
        /// </summary>
        public override bool Equals(object obj)
        {
            ReturnCode r = obj as ReturnCode;

            if (r == null)
            {
                return false;
            }

            return this.Value == r.Value &&
                this.CodeType == r.CodeType &&
                String.Equals(this.Name, r.Name, StringComparison.InvariantCultureIgnoreCase) &&
                String.Equals(this.Description, r.Description, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Uses the same case-insensitive comparer as Equals so equal instances hash alike. Null
        /// and empty strings both contribute 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode() ^
                   this.CodeType.GetHashCode() ^
                   (String.IsNullOrEmpty(this.Name) ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.Name)) ^
                   (String.IsNullOrEmpty(this.Description) ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.Description));
        }
    }
}
