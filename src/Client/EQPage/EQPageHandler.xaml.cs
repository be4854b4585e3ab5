/*
 * Tab for the EQ page: Connect takes an EQPageClient, initializes it and hands it to the
 * _equalizerSettings control, and Refresh repeats the initialization before refreshing that
 * control.
 */
using System;
using System.Windows.Controls;

using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Client.EQPage
{
    public partial class EQPageHandler : TabHandler
    {
        private EQPageClient _effectsPageClient;

        public EQPageHandler()
            : base("EQ Page", "EQTab")
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EQPageHandler.EffectsPageHandler()", Severity.SevFail, e);
            }
        }

        /// <summary>
        /// Returns false when the base refuses the object or it is not an EQPageClient; exceptions
        /// from Initialize or the control's Connect are logged and the base result is still
        /// returned.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            bool ret = base.Connect(objectToConnect);

            if (ret == false)
            {
                return ret;
            }

            // get effects page client instance
            try
            {
                _effectsPageClient = objectToConnect as EQPageClient;
                if (_effectsPageClient == null)
                {
                    return false;
                }

                //Initialize base Audio client
                _effectsPageClient.Initialize();

                // Initialize Handler
                _equalizerSettings.Connect(_effectsPageClient);
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EQPageHandler.OnInitializeHandler()", Severity.SevFail, "Failed to initialize handler", e);
            }

            return ret;
        }

        /// <summary>
        /// Relies on Connect having set _effectsPageClient; Initialize reruns so saved selections
        /// and bands are reloaded before the control redraws.
        /// </summary>
        public override void Refresh()
        {
            _effectsPageClient.Initialize();
            _equalizerSettings.Refresh();
        }
    }
}
