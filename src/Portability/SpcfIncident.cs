/*
 * Holds an incident identified by architecture, module and incident ids plus an optional message,
 * and gives it value semantics. Equals, GetHashCode and ToString all read the same virtual
 * properties, so two incidents with equal ids and message match as keys. The operational id, a
 * dotted form of the three ids, is built on demand and also starts the ToString text. Priority
 * defaults to Error and can be changed, but takes no part in equality or hashing.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    public class SpcfIncident : ISpcfIncident
    {
        public SpcfIncident(int architectureId, int moduleId, int incidentId)
        {
            mArchitectureId = architectureId;
            mModuleId = moduleId;
            mIncidentId = incidentId;
        }

        public SpcfIncident(int architectureId, int moduleId, int incidentId, string message)
        {
            mArchitectureId = architectureId;
            mModuleId = moduleId;
            mIncidentId = incidentId;
            mMessage = message;
        }

        public override bool Equals (object obj)
        {
            // The is test accepts subclasses too, so a derived incident can equal a base one when
            // its ids and message match.
            if (!(obj is SpcfIncident))
                return false;

            SpcfIncident i = (SpcfIncident)obj;

            if (i.IncidentId == this.IncidentId && i.ModuleId == this.ModuleId && i.ArchitectureId == this.ArchitectureId &&
                StringsAreEquals(i.Message, Message))
                return true;
            return false;
        }

        public override int GetHashCode ()
        {
            int hashCode = IncidentId;
            hashCode = HashConst * hashCode + ModuleId;
            hashCode = HashConst * hashCode + ArchitectureId;
            // With incident 3, module 2, architecture 1 and no message, the steps give 3, 95,
            // 2946, then 91326. Large values wrap around in the default unchecked arithmetic.
            hashCode = HashConst * hashCode + (Message == null ? 0 : Message.GetHashCode());
            return hashCode;
        }

        private bool StringsAreEquals(string s1, string s2)
        {
            if (s1 == null)
                return s2 == null;
            return s1.Equals(s2);
        }

        public static string CalculateOperationalId(int architectureId, int moduleId, int incidentId)
        {
            return architectureId + "." + moduleId + "." + incidentId;
        }

        public override string ToString()
        {
            string message = Message;
            if (message == null)
                return OperationalId;

            // For ids 1, 2, 3, a null message yields just "1.2.3". Any other message, even an
            // empty one, gives "1.2.3:" followed by the text.
            return OperationalId + ":" + message;
        }

        private const int HashConst = 31;

        private SpcfPriority mPriority = SpcfPriority.Error;
        private string mOperationalId = null;
        private string mMessage = null;
        private int mArchitectureId = 0;
        private int mIncidentId = 0;
        private int mModuleId = 0;

        public virtual int ArchitectureId
        {
            get { return mArchitectureId; }
        }

        public virtual int ModuleId
        {
            get { return mModuleId; }
        }

        public virtual int IncidentId
        {
            get { return mIncidentId; }
        }

        public virtual string Message
        {
            get { return mMessage; }
        }

        public virtual SpcfPriority Priority
        {
            get { return mPriority; }
            set { mPriority = value; }
        }

        public virtual string OperationalId
        {
            get
            {
                if (mOperationalId == null)
                    return CalculateOperationalId(ArchitectureId, ModuleId, IncidentId);
                return mOperationalId;
            }
        }
	}
}
