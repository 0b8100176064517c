using System;

namespace Velvenor.NetEcm.App.Sccm
{

    public class SccmExitCode
    {
        public SccmExitCode(int code, int codeClass, string name, string description)
        {
            this.Code = code;
            this.CodeClass = codeClass;
            this.Name = name;
            this.Description = description;
        }

        public int Code { get; private set; }
        public int CodeClass { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            SccmExitCode temp = obj as SccmExitCode;
            if (temp == null)
            {
                return false;
            }
            else
            {
                // Name and Description are ignored, so entries with the same Code and CodeClass
                // are equal even when their text differs.
                return (temp.Code == this.Code && temp.CodeClass == this.CodeClass);
            }
        }

        public override int GetHashCode()
        {
            // Uses only the two fields Equals compares, so equal instances always hash alike.
            return this.Code.GetHashCode() ^ this.CodeClass.GetHashCode();
        }

    }
}
