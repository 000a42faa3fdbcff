/*
 * Mutable data holder for one TwinCAT3 license entry, with text identifiers, a selection flag and
 * instance settings. Each property reads and writes its field directly, except Instances, which
 * returns a default text while unset. The four-argument constructor fills the identity and the
 * multi-instance flag, and leaves the checked flag false, the instance base 0 and the instance
 * count unset.
 */
namespace Tc3LicReqGenLite.Model
{
    public class Tc3License
    {
        private string orderNo;
        private string displayName;
        private string licenseId;
        private string instances;
        private bool isChecked;
        private bool canHaveMultipleInstances;
        private int instanceBase;

        /// <summary>
        /// Leaves every field at its default, so Instances reads "-" until CanHaveMultipleInstances
        /// or Instances is set.
        /// </summary>
        public Tc3License()
        {
        }

        public Tc3License(string orderNo, string displayName, string licenseId, bool canHaveMultipleInstances)
        {
            this.orderNo = orderNo;
            this.displayName = displayName;
            this.licenseId = licenseId;
            this.canHaveMultipleInstances = canHaveMultipleInstances;
        }

        public string OrderNo
        {
            get
            {
                return orderNo;
            }
            set
            {
                orderNo = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public string LicenseId
        {
            get
            {
                return licenseId;
            }
            set
            {
                licenseId = value;
            }
        }

        // number of instances, "0" or "-" (single instance license) until it is set
        public string Instances
        {
            get
            {
                // null means unset: a license that allows several instances shows "0", any other
                // shows "-"; setting null restores that default, while an empty string is returned
                // as it is.
                if (instances == null)
                {
                    return canHaveMultipleInstances ? "0" : "-";
                }
                return instances;
            }
            set
            {
                instances = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
            }
        }

        /// <summary>
        /// Changing this also changes the Instances default, because the getter checks it on every
        /// read.
        /// </summary>
        public bool CanHaveMultipleInstances
        {
            get
            {
                return canHaveMultipleInstances;
            }
            set
            {
                canHaveMultipleInstances = value;
            }
        }

        // instances of the license in a response file per instance in the request
        public int InstanceBase
        {
            get
            {
                return instanceBase;
            }
            set
            {
                instanceBase = value;
            }
        }
    }
}
