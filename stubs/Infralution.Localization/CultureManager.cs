// Stand-in for Infralution.Localization's CultureManager (not served by any registry): sets the
// application's UI culture and re-applies the managed form's resources in the new culture.
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Infralution.Localization
{
    public delegate void CultureChangedHandler(CultureInfo newCulture);

    public class CultureManager : Component
    {
        private static CultureInfo _applicationUICulture = CultureInfo.CurrentUICulture;

        public static event CultureChangedHandler ApplicationUICultureChanged;

        public static CultureInfo ApplicationUICulture
        {
            get => _applicationUICulture;
            set
            {
                if (value == null || value.Equals(_applicationUICulture))
                    return;
                _applicationUICulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
                ApplicationUICultureChanged?.Invoke(value);
            }
        }

        public Control ManagedControl { get; set; }

        public CultureManager()
        {
            ApplicationUICultureChanged += OnApplicationUICultureChanged;
        }

        public CultureManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        private void OnApplicationUICultureChanged(CultureInfo newCulture)
        {
            if (ManagedControl == null)
                return;
            var resources = new ComponentResourceManager(ManagedControl.GetType());
            resources.ApplyResources(ManagedControl, "$this", newCulture);
            ApplyResources(resources, ManagedControl.Controls, newCulture);
        }

        private static void ApplyResources(ComponentResourceManager resources, Control.ControlCollection controls, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                if (!string.IsNullOrEmpty(control.Name))
                    resources.ApplyResources(control, control.Name, culture);
                ApplyResources(resources, control.Controls, culture);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ApplicationUICultureChanged -= OnApplicationUICultureChanged;
            base.Dispose(disposing);
        }
    }
}
