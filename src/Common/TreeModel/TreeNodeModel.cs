using System.Collections.ObjectModel;

namespace SDManager3.Common.TreeModel
{
    /// <summary>
    /// ツリーの節点 (a node of the function tree and the system information tree)
    /// </summary>
    public class TreeNodeModel : CViewModelBase
    {
        private bool isExpanded;
        private bool isSelected;
        private bool isSelectable = true;

        /// <summary>表示名</summary>
        public string cName { get; set; }

        /// <summary>画面を識別するタグ</summary>
        public string Tag { get; set; }

        /// <summary>子節点</summary>
        public ObservableCollection<TreeNodeModel> Children { get; } = new ObservableCollection<TreeNodeModel>();

        /// <summary>子節点を読み込み中か (nodes are built at once, never loading)</summary>
        public bool IsLoading { get; }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; RaisePropertyChanged(nameof(IsExpanded)); }
        }

        public bool IsSelectable
        {
            get { return isSelectable; }
            set { isSelectable = value; RaisePropertyChanged(nameof(IsSelectable)); }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; RaisePropertyChanged(nameof(IsSelected)); }
        }
    }
}
