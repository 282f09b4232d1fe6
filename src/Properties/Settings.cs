using System.Configuration;

namespace eWeldadexClient.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
            // Mono saves a setting that was never assigned as an empty value: assign each its own value first.
            this.SettingsSaving += (sender, e) => { foreach (SettingsProperty property in this.Properties) this[property.Name] = this[property.Name]; };
        }
    }
}
