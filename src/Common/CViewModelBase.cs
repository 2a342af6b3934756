using System.ComponentModel;

namespace SDManager3.Common
{
    /// <summary>
    /// ビューモデルの基底クラス (property change notification for the views' bindings)
    /// </summary>
    public class CViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティの変更を通知する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
