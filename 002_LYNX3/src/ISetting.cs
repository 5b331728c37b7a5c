/*
 * Contract for a settings component bound to a HID device, with lifecycle, localization, reset and
 * apply operations.
 */
using Saitek.Devices;

namespace LYNX3 {
    interface ISetting {
        HidDevice Device { set; }

        bool IsApplyNeeded { get; }

        void Initialize();

        void Uninitialize();

        void ApplyLocalizationStrings();

        void ResetToDefaults();

        void Apply();
    }
}
