using System;
using System.Windows;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Core.Interfaces;
using SmartAudio.Core.Handlers.Containers;
using SmartAudio.Zalrilia.Controls;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Zalrilia.Shared;
using System.Windows.Media;


namespace SmartAudio.Zalrilia
{
    /// <summary>
    /// Handler for Main Window Container.
    /// </summary>
    /// <seealso cref="SmartAudio.Core.Handler" />
    /// <seealso cref="System.Windows.Markup.IAddChild" />
    /// <seealso cref="SmartAudio.Core.Interfaces.IApplicationTitleBar" />
    /// <seealso cref="SmartAudio.Core.Interfaces.IHandlerContainer{SmartAudio.Zalrilia.Controls.SmartAudioTabItem}" />
    /// <seealso cref="SmartAudio.Core.Interfaces.IMainWindow" />
    /// <seealso cref="SmartAudio.Core.Interfaces.IActivateControl" />
    public partial class MainWindow : Handler, IAddChild, IApplicationTitleBar, IHandlerContainer<SmartAudioTabItem>, IMainWindow, IActivateControl
    {
        /// <summary>
        /// The title rect
        /// </summary>
        private Rect _titleRect;

        /// <summary>
        /// The container controller
        /// </summary>
        private ContainmentController<SmartAudioTabItem> _containerController;

        /// <summary>
        /// The global session data
        /// </summary>
        private GlobalSessionData _globalSessionData;

        /// <summary>
        /// The tab items
        /// </summary>
        private List<TabHandler> _tabItems;

        /// <summary>
        /// The settings
        /// </summary>
        private SmartAudioSettings _settings;

        /// <summary>
        /// The audio client
        /// </summary>
        private AudioClient _audioClient;

        /// <summary>
        /// The feature enumerator
        /// </summary>
        private ZalriliaFeatureEnumerator _featureEnumerator;

        /// <summary>
        /// Gets or sets a value indicating whether [enable dragging].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable dragging]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableDragging { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow() : base ("Main Window Handler")
        {            
            // The named elements exist only after this call, so it must come before anything that
            // uses them.
            this.InitializeComponent();
            this.MouseLeftButtonDown += new MouseButtonEventHandler(this.MainWindow_MouseLeftButtonDown);
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
            _containerController = new ContainmentController<SmartAudioTabItem>(this);
            // The input mode starts as mouse, and key presses switch it over.
            TempGlobals.g_IsKeyboardCommand = false;
            this._VolumeSelection.Click += new RoutedEventHandler(this._VolumeSelection_Click);
            this._VirtualChannelSelection.Click += new RoutedEventHandler(this._VirtualChannelButton_Click);
            this._MagicSelection.Click += new RoutedEventHandler(this._MagicVoiceButton_Click);
            this._VoiceProcessSelection.Click += new RoutedEventHandler(this._VoiceProcessButton_Click);
            this._EnvironmentSelection.Click += new RoutedEventHandler(this._EnvironmentButton_Click);
            this._EQSelection.Click += new RoutedEventHandler(this._EQtButton_Click);
            this._SettingSelection.Click += new RoutedEventHandler(this._SettingButton_Click);
            this._OKSelection.Click += new RoutedEventHandler(this._okButton_Click);
            // Dragging is on by default.
            EnableDragging = true;
            _tabItems = new List<TabHandler>();
            // The profile controller instance holds this handler for as long as it lives.
            UserProfileController.GetInstance().OnRefreshModuleStatus += MainWindow_OnRefreshModuleStatus;
            // The profile list applied the current profile while InitializeComponent built it,
            // before this subscription, so the labels are drawn once here.
            MainWindow_OnRefreshModuleStatus();
        }

        /// <summary>
        /// Handles the Click event of the minimize control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void minimize_Click(object sender, RoutedEventArgs e)
        {
            // This only raises the event, and the listener does the minimizing.
            if (this.OnMinimizeWindow != null) { this.OnMinimizeWindow(this); }
        }

        /// <summary>
        /// Handles the Click event of the _okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void _okButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnCloseWindow != null) { this.OnCloseWindow(this); };
            // This hides the application's main window rather than closing it, so the process
            // keeps running. That window need not be this control.
            Application.Current.MainWindow.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Handles the <see cref="E:Loaded" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // ActualWidth is read only here, once the layout is done, so the drag band is the full
            // width as loaded and the top 130 units. It is not recomputed afterwards.
            _titleRect = new Rect(0, 0, ActualWidth, 130);
            // This clears the focus rectangle on every control in the logical tree at load time.
            HideBindingBox(this);
        }


        /// <summary>
        /// Hides the binding box.
        /// </summary>
        /// <param name="root">The root.</param>
        private void HideBindingBox(object root)
        {
            try
            {
                var rootControl = root as Control;
                if (rootControl != null)
                {
                    rootControl.FocusVisualStyle = null;
                }

                // Children that are not dependency objects, such as plain text, end the recursion.
                if (root is DependencyObject)
                {
                    try
                    {
                        foreach (var child in LogicalTreeHelper.GetChildren((DependencyObject)root))
                        {
                            HideBindingBox(child);
                        }
                    }
                    catch (Exception e)
                    {
                        SmartAudioLog.Log("MainWindow::HideBindingBox()", Severity.Error, e);
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::HideBindingBox()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:MouseLeftButtonDown" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        void MainWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition((UIElement)sender);
            // The point is taken relative to the sender, which is this window. Dragging starts
            // only inside the title band, with both edges included: with the 130 high band, a
            // press at Y = 130 drags and one at Y = 131 does not. It also needs dragging to be
            // enabled and a listener attached, because the listener does the actual move.
            if(EnableDragging && (point.X >= _titleRect.X && point.X <= _titleRect.Right && point.Y >= _titleRect.Y && point.Y <= _titleRect.Bottom) && OnDragWindow != null) 
                OnDragWindow(this);
        }


        /// <summary>
        /// Links with the invoking drivers
        /// </summary>
        /// <param name="objectToConnect">The object to connect.</param>
        /// <returns></returns>
        public override bool Connect(object objectToConnect)
        {
            // Set the initial value of the check 
            this._VolumeSelection.IsChecked = true;

            // The feature enumerator is itself an AudioClient, so both casts succeed for it; for
            // any other client _featureEnumerator stays null.
            _audioClient = objectToConnect as AudioClient;
            _featureEnumerator = objectToConnect as ZalriliaFeatureEnumerator;

            if (_audioClient != null && _audioClient.ClientManager != null)
            {
                // _settings stays null, and no restart is followed, when there is no client manager.
                _settings = _audioClient.ClientManager.Settings;

                // A restart of the client manager refreshes every tracked tab page.
                _audioClient.ClientManager.OnRestartApplication += ClientManager_OnRestartApplication;
            }

            return base.Connect(objectToConnect);
        }

        /// <summary>
        /// Clients the manager_ on restart application.
        /// </summary>
        private void ClientManager_OnRestartApplication()
        {
            try
            {
                // Entries can be null, because AddChildItem adds one whenever the content is not a
                // TabHandler. The inner catch keeps one null or failing entry from stopping the
                // refresh of the rest.
                foreach (TabHandler item in _tabItems)
                {
                    try
                    {
                        item.Refresh();
                    }
                    catch (Exception ex)
                    {
                        SmartAudioLog.Log("MainWindow::ClientManager_OnRestartApplication()", Severity.Error, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::ClientManager_OnRestartApplication()", Severity.Error, ex);
            }            
        }

        /// <summary>
        /// Switchs the tab function.
        /// </summary>
        /// <param name="index">The index.</param>
        private void SwitchTabFunction(int index)
        {
            // The cases map to page order: 0 volume, 1 virtual channel, 2 magic voice, 3 voice
            // process, 4 environment, 5 equalizer, 6 settings. This order must match the order the
            // tabs are added. Any other index leaves every button as it is, and the OK button is
            // never touched here.
            switch (index)
            {
                case 0:
                    {
                        _VolumeSelection.IsChecked = true;
                        _VirtualChannelSelection.IsChecked = false;
                        _MagicSelection.IsChecked = false;
                        _VoiceProcessSelection.IsChecked = false;
                        _EQSelection.IsChecked = false;
                        _SettingSelection.IsChecked = false;
                        _EnvironmentSelection.IsChecked = false;
                    }
                    break;
                case 1:
                    {
                        _VolumeSelection.IsChecked = false;
                        _VirtualChannelSelection.IsChecked = true;
                        _MagicSelection.IsChecked = false;
                        _VoiceProcessSelection.IsChecked = false;
                        _EQSelection.IsChecked = false;
                        _SettingSelection.IsChecked = false;
                        _EnvironmentSelection.IsChecked = false;
                    }
                    break;
                case 2:
                    {
                        _VolumeSelection.IsChecked = false;
                        _VirtualChannelSelection.IsChecked = false;
                        _MagicSelection.IsChecked = true;
                        _VoiceProcessSelection.IsChecked = false;
                        _EQSelection.IsChecked = false;
                        _SettingSelection.IsChecked = false;
                        _EnvironmentSelection.IsChecked = false;
                    }
                    break;
                case 3:
                    {
                        _VolumeSelection.IsChecked = false;
                        _VirtualChannelSelection.IsChecked = false;
                        _MagicSelection.IsChecked = false;
                        _VoiceProcessSelection.IsChecked = true;
                        _EQSelection.IsChecked = false;
                        _SettingSelection.IsChecked = false;
                        _EnvironmentSelection.IsChecked = false;
                    }
                    break;

                case 4:
					{
						_VolumeSelection.IsChecked = false;
						_VirtualChannelSelection.IsChecked = false;
						_MagicSelection.IsChecked = false;
						_VoiceProcessSelection.IsChecked = false;
						_EQSelection.IsChecked = false;
						_SettingSelection.IsChecked = false;
						_EnvironmentSelection.IsChecked = true;
					}
					break;

                case 5:
                    {
                        _VolumeSelection.IsChecked = false;
                        _VirtualChannelSelection.IsChecked = false;
                        _MagicSelection.IsChecked = false;
                        _VoiceProcessSelection.IsChecked = false;
                        _EQSelection.IsChecked = true;
                        _SettingSelection.IsChecked = false;
                        _EnvironmentSelection.IsChecked = false;
                    }
                    break;

                case 6:
                    {
                        _VolumeSelection.IsChecked = false;
                        _VirtualChannelSelection.IsChecked = false;
                        _MagicSelection.IsChecked = false;
                        _VoiceProcessSelection.IsChecked = false;
                        _EQSelection.IsChecked = false;
                        _SettingSelection.IsChecked = true;
                        _EnvironmentSelection.IsChecked = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the _VolumeSelection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void _VolumeSelection_Click(object sender, RoutedEventArgs e)
        {
            // The page numbers given by these click handlers must match the cases in
            // SwitchTabFunction.
            SelectPage(0);
        }

        /// <summary>
        /// Handles the Click event of the _virtualChannelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void _VirtualChannelButton_Click(object sender, RoutedEventArgs e)
        {
            SelectPage(1);
        }

        /// <summary>
        /// Handles the Click event of the _MagicVoiceButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void _MagicVoiceButton_Click(object sender, RoutedEventArgs e)
        {
            SelectPage(2);
        }

        /// <summary>
        /// Handles the Click event of the _VoiceProcessButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void _VoiceProcessButton_Click(object sender, RoutedEventArgs e)
        {
            SelectPage(3);
        }

		/// <summary>
		/// Handles the Click event of the _environmentButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void _EnvironmentButton_Click(object sender, RoutedEventArgs e)
		{
			SelectPage(4);
		}

		/// <summary>
		/// Handles the Click event of the _EQtButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void _EQtButton_Click(object sender, RoutedEventArgs e)
        {
            SelectPage(5);
        }

        /// <summary>
        /// Handles the Click event of the _settingButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void _SettingButton_Click(object sender, RoutedEventArgs e)
        {
            SelectPage(6);
        }


        #region IAddChild Members

        /// <summary>
        /// Adds a child object.
        /// </summary>
        /// <param name="value">The child object to add.</param>
        void IAddChild.AddChild(object value)
        {
            _containerController.AddChild(value);
        }

        /// <summary>
        /// Adds the child item.
        /// </summary>
        /// <param name="handler">The handler.</param>
        /// <returns></returns>
        public bool AddChildItem(SmartAudioTabItem handler)
        {
            // Only content implementing IImageHeaderTab loses the item style. When the content is
            // not a TabHandler, a null entry is still added to _tabItems.
            var fixedContent = handler.Content as IImageHeaderTab;
            if (fixedContent != null) handler.Style = null;
            // This always returns true. Tabs added through AddText or InserChildItem never reach
            // _tabItems, so they are not refreshed on restart.
            _mainTab.Items.Add(handler); _tabItems.Add(fixedContent as TabHandler); return true;
        }

        /// <summary>
        /// Adds a string of text to an object.
        /// </summary>
        /// <param name="text">The string to add to the object.</param>
        void IAddChild.AddText(string text)
        {
            var ti = new SmartAudioTabItem();
            // FindResource throws when no "TabItem" resource is found. The "as" cast leaves the
            // template null when the resource is not a ControlTemplate.
            ti.Template = this.FindResource("TabItem") as ControlTemplate;
            var childText = new System.Windows.Controls.TextBlock();
            childText.Text = text;
            ti.Content = childText;
            _mainTab.Items.Add(ti);
        }

        #endregion

        /// <summary>
        /// Gets a value that indicates the position of this handler in DisplayName listings.
        /// </summary>
        /// <value></value>
        public override string DisplayName
        {
            get { return "Fabrikam Audio"; }
        }

        #region IApplicationTitleBar Members

        /// <summary>
        /// Occurs when [on drag window].
        /// </summary>
        public event TitleBarDragHandler OnDragWindow;
        
        /// <summary>
        /// Occurs when [on minimize window].
        /// </summary>
        public event MinimizeHandler OnMinimizeWindow;

        /// <summary>
        /// Occurs when [on close window].
        /// </summary>
        public event CloseHandler OnCloseWindow;


        #endregion

        #region IHandlerContainer<SmartAudioTabItem> Members

        /// <summary>
        /// Removes the child.
        /// </summary>
        /// <param name="handler">The handler.</param>
        /// <returns></returns>
        public bool RemoveChild(Handler handler)
        {
            _mainTab.Items.Remove(handler);
            return true;
        }

        /// <summary>
        /// Removes at.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public bool RemoveAt(int index)
        {
            _mainTab.Items.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// Return a wrapper or container for the specified handler as an item in a containers collection.
        /// </summary>
        /// <param name="handler">The handler to create a container for.</param>
        /// <returns>
        /// The container that wraps the handler.
        /// </returns>
        public SmartAudioTabItem CreateChildItem(Handler handler)
        {
            var newItem = new SmartAudioTabItem();
            // An empty template draws no header for the item. The toggle buttons take its place
            // for switching, and the content is still shown when the item is selected.
            newItem.Template = new ControlTemplate();
            newItem.BorderThickness = new Thickness(0);
            // Tabs created after Loaded are not reached by HideBindingBox, so their focus
            // rectangle is removed here instead.
            newItem.FocusVisualStyle = null;
            newItem.AudioClient = handler.AudioClient;
            newItem.Header = handler.DisplayName;
            newItem.Content = handler;
            return newItem;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            _mainTab.Items.Clear();
        }

        /// <summary>
        /// Insers the child item.
        /// </summary>
        /// <param name="handler">The handler.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public int InserChildItem(SmartAudioTabItem handler, int index)
        {
            // The index must lie between 0 and the item count, or Insert throws. The return value
            // is the new count, not the index of the inserted item.
            _mainTab.Items.Insert(index, handler);
            return _mainTab.Items.Count;
        }

        /// <summary>
        /// Removes the child.
        /// </summary>
        /// <param name="handler">The handler.</param>
        /// <returns></returns>
        public bool RemoveChild(SmartAudioTabItem handler)
        {
            _mainTab.Items.Remove(handler);
            return true;
        }
        #endregion


        #region IMainWindow Members

        /// <summary>
        /// Reinitiailizes this instance.
        /// </summary>
        public void ReInitiailize()
        {
            try
            {
                // ActivePage comes back as 0 when the session data cannot be read, so a failed
                // lookup looks the same as the first page.
                int remember = ActivePage;

                // A page at or past the end is ignored. A negative value passes this check but is
                // still stopped by the empty check below.
                if (remember < _mainTab.Items.Count)
                {
                    if (_mainTab.Items.Count > 0)
                    {
                        // Selecting another page and then coming back forces a real selection
                        // change, so the remembered page is shown again. With 5 pages, remember 0
                        // goes 4 then 0, and remember 3 goes 0 then 3. With a single page the
                        // index never changes.
                        _mainTab.SelectedIndex = (remember == 0) ? Math.Max(_mainTab.Items.Count - 1, 0) : 0;
                        SmartAudioLog.Log("MainWindow::ReInitialize()", Severity.Info, "Temporarily switched to page " + _mainTab.SelectedIndex);
                        _mainTab.SelectedIndex = remember;
                        SmartAudioLog.Log("MainWindow::ReInitialize()", Severity.Info, "Switched Back to active page " + _mainTab.SelectedIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::ReInitiailize()", Severity.Error, "Error in ReInitialize()", ex);
            }
        }

        /// <summary>
        /// Gets or sets the active page. 
        /// </summary>
        /// <value>
        /// The active page.
        /// </value>
        public int ActivePage
        {
            get
            {
                int index = 0;
                try
                {
                    if (_globalSessionData == null)
                    {
                        // The session data is looked up once under the key "GalmerexGlobal" and
                        // cached. GlobalObjects must really be a Dictionary<string, object>. A
                        // missing client, a missing key or the wrong type ends up in the catch,
                        // and the getter then returns 0.
                        _globalSessionData = (GlobalSessionData)(((Dictionary<string, object>)_audioClient.ClientManager.GlobalObjects)["GalmerexGlobal"]);
                    }

                    index = _globalSessionData.ActiveItem;
                }
                catch (Exception ex)
                {
                    SmartAudioLog.Log("MainWindow::ActivePage() {get}", Severity.Error, ex);
                }

                return index;
            }

            set
            {
                try
                {
                    if (_globalSessionData == null)
                    {
                        // This is the same lazy lookup as the getter. If it fails, the new value
                        // is only logged and not stored.
                        _globalSessionData = (GlobalSessionData)(((Dictionary<string, object>)_audioClient.ClientManager.GlobalObjects)["GalmerexGlobal"]);
                    }

                    _globalSessionData.ActiveItem = value;
                }
                catch (Exception ex)
                {
                    SmartAudioLog.Log("MainWindow::ActivePage() {set}", Severity.Error, ex);
                }
            }
        }

        /// <summary>
        /// Selects the page.
        /// </summary>
        /// <param name="page">The page.</param>
        public void SelectPage(int page)
        {
            try
            {
                // Pages past the tab count are ignored. Clicking an already checked button has
                // just unchecked it, and SwitchTabFunction sets it back on.
                if (page < _mainTab.Items.Count)
                {
                    if (_mainTab.Items.Count > 0)
                    {
                        // UI Effect for switching toggle button when changing the tab
                        SwitchTabFunction(page);

                        // Switch to the tab. 
                        _mainTab.SelectedIndex = page;
                        // The stored page is read back from SelectedIndex, so it records what the
                        // tab control accepted rather than the raw argument.
                        ActivePage = _mainTab.SelectedIndex;
                    }
                }            
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::SelectPage()", Severity.Error, "Failed to select page", ex);
            }
        }

        /// <summary>
        /// Reactivates the default page.
        /// </summary>
        public void ReactivateDefaultPage()
        {
            try
            {
                // The remembered page is restored first, and then the first page is selected,
                // which also stores 0 as the active page.
                ReInitiailize();
                SelectPage(0);
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MainWindow::ReactivateDefaultPage()", Severity.Error, "Failed to select page 0", ex);
            }
        }
        #endregion

        /// <summary>
        /// Overrides the <see cref="OnPreviewKeyDown" /> method to provide processing for attached behavior.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Preview events tunnel from the window downward, so this flag is set before any child
            // control handles the key. A mouse press clears it again.
            TempGlobals.g_IsKeyboardCommand = true;
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Invoked when an unhandled Mouse.PreviewMouseDown routed event reaches an element in its route that is derived from this class.
        /// </summary>
        /// <param name="e">The MouseButtonEventArgs that contains the event data.</param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            // This clears the flag before any child handles the press, so mouse actions are not
            // taken for keyboard commands.
            TempGlobals.g_IsKeyboardCommand = false;
            base.OnPreviewMouseDown(e);
        }

        /// <summary>
        /// Activates the handler.
        /// </summary>
        /// <param name="control">The control.</param>
        public override void ActivateHandler(object control)
        {
            var controlIndex = _mainTab.Items.IndexOf(control);
            if (controlIndex != -1)
            {
                // The control is selected only if it is one of this window's tab items. Either
                // way, the request is still passed up.
                _mainTab.SelectedIndex = controlIndex;
            }

            // Propagate to parent container.
            var parent = base.Parent as IActivateControl;
            if (parent != null)
            {
                // The parent is asked to activate this window, so every enclosing container brings
                // it into view.
                parent.ActivateHandler(this);
            }

        }

        /// <summary>
        /// Activates the handler.
        /// </summary>
        public override void ActivateHandler()
        {
            // Unless this window is itself one of its own tab items, IndexOf gives -1, and the
            // call only reaches the parent.
            ActivateHandler(this);
        }

        void MainWindow_OnRefreshModuleStatus()
        {
            bool isEnabled = UserProfileController.GetInstance().CurrentVirtualFlag;
            // Cyan means the effect is on and gray means it is off. Every label is redrawn on each
            // refresh.
            _virtualLabel.Foreground = isEnabled? new SolidColorBrush(Colors.Cyan) : new SolidColorBrush(Colors.Gray);

            isEnabled = UserProfileController.GetInstance().CurrentEQFlag;
            _eqLabel.Foreground = isEnabled? new SolidColorBrush(Colors.Cyan) : new SolidColorBrush(Colors.Gray);

            isEnabled = UserProfileController.GetInstance().CurrentPitchShiftFlag;
            _pitchLabel.Foreground = isEnabled? new SolidColorBrush(Colors.Cyan) : new SolidColorBrush(Colors.Gray);

            isEnabled = UserProfileController.GetInstance().CurrentVocalCancelFlag;
            _vocalLabel.Foreground = isEnabled? new SolidColorBrush(Colors.Cyan) : new SolidColorBrush(Colors.Gray);

            isEnabled = UserProfileController.GetInstance().CurrentEnvironmentFlag;
            _environmentLabel.Foreground = isEnabled? new SolidColorBrush(Colors.Cyan) : new SolidColorBrush(Colors.Gray);

            // One indicator covers both magic voice and mic echo, so it lights when either is on.
            isEnabled = UserProfileController.GetInstance().CurrentMagicVoiceFlag || UserProfileController.GetInstance().CurrentMicEchoFlag;
            _magicLabel.Foreground = isEnabled ? new SolidColorBrush(Colors.Cyan) : new SolidColorBrush(Colors.Gray);
        }
    }
}
