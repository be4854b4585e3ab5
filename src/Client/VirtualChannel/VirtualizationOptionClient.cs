/*
 * On/off toggle for virtualization that stores no state of its own: IsFeatureON reads and writes
 * VirtualizationSettings.IsVirtualizationON directly, so every wrapper around the same settings
 * object sees the same value.
 */
#region Using Directives

using SmartAudio.Core.Audio.Output;
using SmartAudio.Core.Client;

#endregion

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{

    #region VirtualizationOption Client

    public class VirtualizationOptionClient : ToggleObject
    {
        private VirtualizationSettings _virtualizationSettings;

        /// <summary>
        /// The settings object is dereferenced here, so it cannot be null.
        /// </summary>
        public VirtualizationOptionClient(VirtualizationSettings virtualizationSettings)
            : base("VirtualizationOptionClient ", virtualizationSettings.FeatureFactory.AudioFactory)
        {
            _virtualizationSettings = virtualizationSettings;
        }
        public override bool IsFeatureON
        {
            get
            {
                return _virtualizationSettings.IsVirtualizationON;
            }
            set
            {
                _virtualizationSettings.IsVirtualizationON = value;
            }

        }
       
        
    }
    #endregion
}
