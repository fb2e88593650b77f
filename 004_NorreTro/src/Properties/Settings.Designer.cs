using System.Configuration;

namespace NorreTro.Properties
{
    /// <summary>
    /// The user's saved window placement and preferences.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public Settings()
        {
            // Mono saves a setting still at its default as empty: touch each one before saving.
            SettingsSaving += (s, e) => { foreach (SettingsProperty p in Properties) this[p.Name] = this[p.Name]; };
        }

        [UserScopedSetting]
        [DefaultSettingValue("100,100")]
        public string MainFormLocation
        {
            get { return (string)this["MainFormLocation"]; }
            set { this["MainFormLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MainFormHeight
        {
            get { return (string)this["MainFormHeight"]; }
            set { this["MainFormHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MainFormWidth
        {
            get { return (string)this["MainFormWidth"]; }
            set { this["MainFormWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("radioButtonImperial")]
        public string PreferredMeasurementSystem
        {
            get { return (string)this["PreferredMeasurementSystem"]; }
            set { this["PreferredMeasurementSystem"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("radioButtonNoDefaultProgram")]
        public string DefaultProgram
        {
            get { return (string)this["DefaultProgram"]; }
            set { this["DefaultProgram"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("radioButtonClosingYes")]
        public string ClosingPrompt
        {
            get { return (string)this["ClosingPrompt"]; }
            set { this["ClosingPrompt"] = value; }
        }
    }
}
