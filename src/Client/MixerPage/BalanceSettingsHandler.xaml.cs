/*
 * Drives a stereo balance slider on the mixer page. Connect styles the slider, then
 * OnInitializeHandler creates a ChannelBalance, subscribes to slider moves and endpoint refreshes,
 * and calls RefreshEndPoints. RefreshEndPoints points the ChannelBalance at each headphone,
 * speaker or wideband render endpoint and copies its range and value into the slider. Slider moves
 * set ChannelBalance.Value and show DBValue in whole decibels, and an endpoint change refreshes
 * the panel and shows it only while target Callario devices and render endpoints exist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using CxHDAudioAPILib;
using SmartAudio.Core.Audio.AudioDriverAPI;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
	/// <summary>
	/// Logic for Balance Settings
	/// </summary>
    public partial class BalanceSettingsHandler : Handler
	{
        /// <summary>
        /// A new instance is made on each initialization; RefreshEndPoints rebinds its channels and
        /// master volume to the current endpoint rather than replacing it.
        /// </summary>
        private ChannelBalance _channelBalance;
        private MixerPageClient _mixerPageClient;

		public BalanceSettingsHandler()
        : base("Balance Settings Handler")
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception error)
			{
				SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.BalanceSettingsHandler.BalanceSettingsHandler()", Severity.Error, error);
			}
			
		}

		#region Handler interface

		public bool OnInitializeHandler(object sender, AudioClient audioClient)
		{
			try
			{
				
			    _channelBalance = new ChannelBalance();
                // Reads the inherited AudioClient that base.Connect set, not the audioClient
                // parameter, so Connect must call base.Connect first.
                _mixerPageClient = AudioClient as MixerPageClient;
                _balanceSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(BalanceSlider_ValueChanged);
                _mixerPageClient.MixerSettings.EndPointEnumerator.OnRefreshEndpointsRouted +=new Core.Interfaces.DeviceChangeHandler(BalanceEndpointEnumerator_OnEndPointStateChanged);
                RefreshEndPoints();
                // Shown unconditionally here; only the endpoint change handler can hide it later.
                _mainContainer.Visibility = Visibility.Visible;
			}
			catch (Exception error)
			{
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.BalanceSettingsHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", error);
			}

			return true;

		}

        private double Max(double value1, double value2)
        {
            return (value1 > value2) ? value1 : value2;
        }

        private void BalanceSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Differences of 0.01 or less are ignored, so a move from 0.500 to 0.505 leaves both
            // the balance and the label unchanged.
            if (Math.Abs((_channelBalance.Value - e.NewValue)) > 0.01)//here we compare with double
            {
                _channelBalance.Value=e.NewValue;
                // The cast truncates toward zero, so a DBValue of -2.7 shows as "-2dB".
                _balanceText.Text=((int)_channelBalance.DBValue).ToString()+"dB";
            }
               
        }
   

        private void BalanceEndpointEnumerator_OnEndPointStateChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            try
            {
                // When the Callario devices are absent, the slider keeps its earlier endpoint
                // binding and only the visibility changes.
                bool callarioPresent = Core.Audio.AudioDriverAPI.DriverAPI.AreTargetCallarioDevicesPresent;
                if (callarioPresent)
                {
                    RefreshEndPoints();
                }

                // Hidden rather than Collapsed, so the panel keeps its layout space while it is
                // invisible.
                _mainContainer.Visibility = callarioPresent && _mixerPageClient.MixerSettings.EndPointEnumerator.AvailableRenderEndPoints.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception error)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.BalanceSettingsHandler.BalanceEndpointEnumerator_OnEndPointStateChanged()", Severity.Error, "Failed to initialize handler", error);
            }
        }

        public void RefreshEndPoints()
       {
            try
            {
                CxHDAudioRenderDevice renderDevice;
                // Every matching endpoint is applied in turn, so with several headphone, speaker
                // or wideband endpoints the last one in the list ends up bound; endpoints that are
                // not CxHDAudioRenderDevice are skipped.
                foreach (AudioEndPointClient endPoint in _mixerPageClient.MixerSettings.EndPointEnumerator.AvailableRenderEndPoints)
                {
                    renderDevice = endPoint.EndPoint as CxHDAudioRenderDevice;
                    if (renderDevice != null)
                    {
                       if (renderDevice.RenderDeviceType == CxRenderDeviceType.CxDeviceHeadphone
                            || renderDevice.RenderDeviceType == CxRenderDeviceType.CxDeviceSpeaker
                             || renderDevice.RenderDeviceType == CxRenderDeviceType.CxDeviceWideBand)
                        {
                             _channelBalance.AudioChannelEnumerator = endPoint.EndPoint.Channels as CxHDAudioChannelEnumeratorClass;
                             _channelBalance.MasterVolumeControlClass = (CxHDAudioAPILib.CxHDMasterVolumeControl)endPoint.MasterVolumeControl;
                             // The handler is detached while range and value are copied from the
                             // balance, so these assignments do not write back into
                             // ChannelBalance; reattaching afterwards leaves exactly one
                             // subscription.
                             _balanceSlider.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(BalanceSlider_ValueChanged);
                             _balanceSlider.Minimum = _channelBalance.Minimum;
                             _balanceSlider.Maximum = _channelBalance.Maximum;
                             _balanceSlider.Value = _channelBalance.Value;
                            
                             _balanceText.Text= ((int)_channelBalance.DBValue).ToString() + "dB";
                            _balanceSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(BalanceSlider_ValueChanged);
                        }
                    }

                }
            }
            catch (Exception error)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.PlaybackSettingsHandler.RefreshEndPoints()", 0, "Failed to initialize handler", error);
            }
        }

        public override void Refresh()
        {
            RefreshEndPoints();
        }

		#endregion
        #region Connect AudioClient with Handler
        /// <summary>
        /// Connect Object (AudioClient) with Handler
        /// </summary>
        /// <param name="objectToConnect">AudioClient</param>
        public override bool Connect(object objectToConnect)
        {
            try
            {
                base.Connect(objectToConnect);
				// FindResource throws if the key is missing, which skips initialization and is
				// only logged.
				_balanceSlider.Style = FindResource("BanlanceSlider_Style") as Style;
                // Its result is ignored; Connect returns true whatever happened.
                OnInitializeHandler(this,AudioClient);
            }
            catch (Exception error)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.BalanceSettingsHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", error);
            }
            return true;

        }
        #endregion //Connect
		
    }
    
}
