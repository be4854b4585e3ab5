namespace SmartAudio.Core { public class Handler : System.Windows.Controls.UserControl { } }
