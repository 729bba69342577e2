#pragma warning disable 1591

namespace VideoCleaner.VideoCleaner_WindowsPhone_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class XamlTypeInfoProvider
    {
        private global::System.Collections.Generic.Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlType> _xamlTypeCacheByName = new global::System.Collections.Generic.Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlType>();
        
        private global::System.Collections.Generic.Dictionary<global::System.Type, global::Windows.UI.Xaml.Markup.IXamlType> _xamlTypeCacheByType = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Windows.UI.Xaml.Markup.IXamlType>();

        public global::Windows.UI.Xaml.Markup.IXamlType GetXamlTypeByType(global::System.Type type)
        {
            global::Windows.UI.Xaml.Markup.IXamlType xamlType;
            if (_xamlTypeCacheByType.TryGetValue(type, out xamlType))
            {
                return xamlType;
            }

            int typeIndex;
            typeIndex = LookupTypeIndexByType(type);
            if (typeIndex != -1)
            {
                xamlType = CreateXamlType(typeIndex);
            }

            // Always query other type providers for their XamlType of a CLR type
            // until we find a non-stub XamlType.
            XamlUserType xamlUserType = xamlType as XamlUserType;
            if (xamlType == null || (xamlUserType != null && xamlUserType.IsReturnTypeStub && !xamlUserType.IsLocalType))
            {
                global::Windows.UI.Xaml.Markup.IXamlType foundXamlType = CheckOtherMetadataProvidersForType(type);
                if (foundXamlType != null)
                {
                    if (foundXamlType.IsConstructible || xamlType == null)
                    {
                        xamlType = foundXamlType;
                    }
                }
            }
            
            if (xamlType != null)
            {
                _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                _xamlTypeCacheByType.Add((global::System.Type)xamlType.UnderlyingType, xamlType);
            }
            return xamlType;
        }

        public global::Windows.UI.Xaml.Markup.IXamlType GetXamlTypeByName (string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }
            global::Windows.UI.Xaml.Markup.IXamlType xamlType;
            if (_xamlTypeCacheByName.TryGetValue(typeName, out xamlType))
            {
                return xamlType;
            }
            int typeIndex;
            
            typeIndex = LookupTypeIndexByName(typeName);
            if (typeIndex != -1)
            {
                xamlType = CreateXamlType(typeIndex);
            }

            // Always query other type providers for their XamlType of a CLR type
            // until we find a non-stub XamlType.
            XamlUserType xamlUserType = xamlType as XamlUserType;
            if (xamlType == null || (xamlUserType != null && xamlUserType.IsReturnTypeStub && !xamlUserType.IsLocalType))
            {
                global::Windows.UI.Xaml.Markup.IXamlType foundXamlType = CheckOtherMetadataProvidersForName(typeName);
                if (foundXamlType != null)
                {
                    if (foundXamlType.IsConstructible || xamlType == null)
                    {
                        xamlType = foundXamlType;
                    }
                }
            }
            
            if (xamlType != null)
            {
                _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                _xamlTypeCacheByType.Add((global::System.Type)xamlType.UnderlyingType, xamlType);
            }
            return xamlType;
        }

        private global::System.Collections.Generic.Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlMember> _xamlMembers = new global::System.Collections.Generic.Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlMember>();
        
        public global::Windows.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }
            global::Windows.UI.Xaml.Markup.IXamlMember xamlMember;
            if (_xamlMembers.TryGetValue(longMemberName, out xamlMember))
            {
                return xamlMember;
            }
            
            xamlMember = CreateXamlMember(longMemberName);
            if (xamlMember != null)
            {
                _xamlMembers.Add(longMemberName, xamlMember);
            }
            return xamlMember;
        }

        private global::System.Type[] _typeTable;
        private string[] _typeNameTable;
        
        private void InitTypeTables()
        {
            _typeNameTable = new string[73];
            _typeNameTable[0] = "Caliburn.Micro.CaliburnApplication";
            _typeNameTable[1] = "Windows.UI.Xaml.Application";
            _typeNameTable[2] = "Windows.UI.Color";
            _typeNameTable[3] = "System.ValueType";
            _typeNameTable[4] = "Object";
            _typeNameTable[5] = "Byte";
            _typeNameTable[6] = "VideoCleaner.Controllers.BoxButton";
            _typeNameTable[7] = "Windows.UI.Xaml.Controls.Control";
            _typeNameTable[8] = "String";
            _typeNameTable[9] = "Boolean";
            _typeNameTable[10] = "VideoCleaner.Controllers.PlayButton";
            _typeNameTable[11] = "VideoCleaner.Controllers.IconButton";
            _typeNameTable[12] = "Windows.UI.Xaml.Media.ImageSource";
            _typeNameTable[13] = "VideoCleaner.Controllers.VideoPlayer";
            _typeNameTable[14] = "Windows.Storage.StorageFile";
            _typeNameTable[15] = "TimeSpan";
            _typeNameTable[16] = "Double";
            _typeNameTable[17] = "RenderEngine.CleanerPreviewPanel";
            _typeNameTable[18] = "RenderEngine.DirectXPanelBase";
            _typeNameTable[19] = "Windows.UI.Xaml.Controls.SwapChainPanel";
            _typeNameTable[20] = "Windows.UI.Xaml.Controls.Panel";
            _typeNameTable[21] = "VideoCleaner.Services.StreamingPreviewService";
            _typeNameTable[22] = "Windows.Foundation.Rect";
            _typeNameTable[23] = "RenderEngine.Media.Size";
            _typeNameTable[24] = "System.Windows.Input.ICommand";
            _typeNameTable[25] = "ZalveNo.Controls.Common.TrimBar";
            _typeNameTable[26] = "ZalveNo.Controls.Common.TrimBarButton";
            _typeNameTable[27] = "Windows.UI.Xaml.Media.Brush";
            _typeNameTable[28] = "VideoCleaner.Controllers.DetailSlider";
            _typeNameTable[29] = "VideoCleaner.Controllers.PopUpList";
            _typeNameTable[30] = "System.Collections.Generic.List`1<VideoCleaner.Models.FilterItem>";
            _typeNameTable[31] = "VideoCleaner.Models.FilterItem";
            _typeNameTable[32] = "RenderEngine.Styles.Services.IFilter";
            _typeNameTable[33] = "Windows.UI.Xaml.Media.Imaging.WriteableBitmap";
            _typeNameTable[34] = "VideoCleaner.Controllers.ResetList";
            _typeNameTable[35] = "System.Collections.ObjectModel.ObservableCollection`1<VideoCleaner.Models.ResetItem>";
            _typeNameTable[36] = "System.Collections.ObjectModel.Collection`1<VideoCleaner.Models.ResetItem>";
            _typeNameTable[37] = "VideoCleaner.Models.ResetItem";
            _typeNameTable[38] = "VideoCleaner.Controllers.PopUpMusicList";
            _typeNameTable[39] = "System.Linq.IOrderedEnumerable`1<VideoCleaner.Models.AudioItem>";
            _typeNameTable[40] = "System.Collections.ObjectModel.ObservableCollection`1<VideoCleaner.Models.AudioItem>";
            _typeNameTable[41] = "System.Collections.ObjectModel.Collection`1<VideoCleaner.Models.AudioItem>";
            _typeNameTable[42] = "VideoCleaner.Models.AudioItem";
            _typeNameTable[43] = "VideoCleaner.Controllers.MusicListItem";
            _typeNameTable[44] = "Windows.UI.Xaml.Controls.MediaElement";
            _typeNameTable[45] = "VideoCleaner.Controllers.CustomMessageDialog";
            _typeNameTable[46] = "VideoCleaner.Controllers.TrialReminderMessageDialog";
            _typeNameTable[47] = "VideoCleaner.Controllers.MissingRequirementsDialog";
            _typeNameTable[48] = "VideoCleaner.Controllers.UndoDialog";
            _typeNameTable[49] = "VideoCleaner.Controllers.StartOverDialog";
            _typeNameTable[50] = "VideoCleaner.Controllers.ChooseMusicFirstDialog";
            _typeNameTable[51] = "VideoCleaner.Controllers.ErrorDialog";
            _typeNameTable[52] = "VideoCleaner.Controllers.ActionDialog";
            _typeNameTable[53] = "Microsoft.Xaml.Interactivity.Interaction";
            _typeNameTable[54] = "Microsoft.Xaml.Interactivity.BehaviorCollection";
            _typeNameTable[55] = "Windows.UI.Xaml.DependencyObjectCollection";
            _typeNameTable[56] = "Windows.UI.Xaml.DependencyObject";
            _typeNameTable[57] = "VideoCleaner.Utils.AdjustToWindowSizeBehavior";
            _typeNameTable[58] = "VideoCleaner.Utils.DialogButtonTextBehavior";
            _typeNameTable[59] = "Caliburn.Micro.Action";
            _typeNameTable[60] = "Caliburn.Micro.Message";
            _typeNameTable[61] = "Int32";
            _typeNameTable[62] = "Windows.UI.Xaml.Media.MediaElementState";
            _typeNameTable[63] = "VideoCleaner.Views.PageBase";
            _typeNameTable[64] = "Windows.UI.Xaml.Controls.Page";
            _typeNameTable[65] = "Windows.UI.Xaml.Controls.UserControl";
            _typeNameTable[66] = "VideoCleaner.Views.AboutView";
            _typeNameTable[67] = "VideoCleaner.Utils.AdjustToContainerSizeBehavior";
            _typeNameTable[68] = "Windows.UI.Xaml.Thickness";
            _typeNameTable[69] = "Windows.UI.Xaml.FrameworkElement";
            _typeNameTable[70] = "VideoCleaner.Views.ChooseMediaView";
            _typeNameTable[71] = "VideoCleaner.Views.EditMediaView";
            _typeNameTable[72] = "VideoCleaner.Views.ExtendedSplashView";
            _typeTable = new global::System.Type[73];
            _typeTable[0] = typeof(global::Caliburn.Micro.CaliburnApplication);
            _typeTable[1] = typeof(global::Windows.UI.Xaml.Application);
            _typeTable[2] = typeof(global::Windows.UI.Color);
            _typeTable[3] = typeof(global::System.ValueType);
            _typeTable[4] = typeof(object);
            _typeTable[5] = typeof(byte);
            _typeTable[6] = typeof(global::VideoCleaner.Controllers.BoxButton);
            _typeTable[7] = typeof(global::Windows.UI.Xaml.Controls.Control);
            _typeTable[8] = typeof(string);
            _typeTable[9] = typeof(bool);
            _typeTable[10] = typeof(global::VideoCleaner.Controllers.PlayButton);
            _typeTable[11] = typeof(global::VideoCleaner.Controllers.IconButton);
            _typeTable[12] = typeof(global::Windows.UI.Xaml.Media.ImageSource);
            _typeTable[13] = typeof(global::VideoCleaner.Controllers.VideoPlayer);
            _typeTable[14] = typeof(global::Windows.Storage.StorageFile);
            _typeTable[15] = typeof(global::System.TimeSpan);
            _typeTable[16] = typeof(double);
            _typeTable[17] = typeof(global::RenderEngine.CleanerPreviewPanel);
            _typeTable[18] = typeof(global::RenderEngine.DirectXPanelBase);
            _typeTable[19] = typeof(global::Windows.UI.Xaml.Controls.SwapChainPanel);
            _typeTable[20] = typeof(global::Windows.UI.Xaml.Controls.Panel);
            _typeTable[21] = typeof(global::VideoCleaner.Services.StreamingPreviewService);
            _typeTable[22] = typeof(global::Windows.Foundation.Rect);
            _typeTable[23] = typeof(global::RenderEngine.Media.Size);
            _typeTable[24] = typeof(global::System.Windows.Input.ICommand);
            _typeTable[25] = typeof(global::ZalveNo.Controls.Common.TrimBar);
            _typeTable[26] = typeof(global::ZalveNo.Controls.Common.TrimBarButton);
            _typeTable[27] = typeof(global::Windows.UI.Xaml.Media.Brush);
            _typeTable[28] = typeof(global::VideoCleaner.Controllers.DetailSlider);
            _typeTable[29] = typeof(global::VideoCleaner.Controllers.PopUpList);
            _typeTable[30] = typeof(global::System.Collections.Generic.List<global::VideoCleaner.Models.FilterItem>);
            _typeTable[31] = typeof(global::VideoCleaner.Models.FilterItem);
            _typeTable[32] = typeof(global::RenderEngine.Styles.Services.IFilter);
            _typeTable[33] = typeof(global::Windows.UI.Xaml.Media.Imaging.WriteableBitmap);
            _typeTable[34] = typeof(global::VideoCleaner.Controllers.ResetList);
            _typeTable[35] = typeof(global::System.Collections.ObjectModel.ObservableCollection<global::VideoCleaner.Models.ResetItem>);
            _typeTable[36] = typeof(global::System.Collections.ObjectModel.Collection<global::VideoCleaner.Models.ResetItem>);
            _typeTable[37] = typeof(global::VideoCleaner.Models.ResetItem);
            _typeTable[38] = typeof(global::VideoCleaner.Controllers.PopUpMusicList);
            _typeTable[39] = typeof(global::System.Linq.IOrderedEnumerable<global::VideoCleaner.Models.AudioItem>);
            _typeTable[40] = typeof(global::System.Collections.ObjectModel.ObservableCollection<global::VideoCleaner.Models.AudioItem>);
            _typeTable[41] = typeof(global::System.Collections.ObjectModel.Collection<global::VideoCleaner.Models.AudioItem>);
            _typeTable[42] = typeof(global::VideoCleaner.Models.AudioItem);
            _typeTable[43] = typeof(global::VideoCleaner.Controllers.MusicListItem);
            _typeTable[44] = typeof(global::Windows.UI.Xaml.Controls.MediaElement);
            _typeTable[45] = typeof(global::VideoCleaner.Controllers.CustomMessageDialog);
            _typeTable[46] = typeof(global::VideoCleaner.Controllers.TrialReminderMessageDialog);
            _typeTable[47] = typeof(global::VideoCleaner.Controllers.MissingRequirementsDialog);
            _typeTable[48] = typeof(global::VideoCleaner.Controllers.UndoDialog);
            _typeTable[49] = typeof(global::VideoCleaner.Controllers.StartOverDialog);
            _typeTable[50] = typeof(global::VideoCleaner.Controllers.ChooseMusicFirstDialog);
            _typeTable[51] = typeof(global::VideoCleaner.Controllers.ErrorDialog);
            _typeTable[52] = typeof(global::VideoCleaner.Controllers.ActionDialog);
            _typeTable[53] = typeof(global::Microsoft.Xaml.Interactivity.Interaction);
            _typeTable[54] = typeof(global::Microsoft.Xaml.Interactivity.BehaviorCollection);
            _typeTable[55] = typeof(global::Windows.UI.Xaml.DependencyObjectCollection);
            _typeTable[56] = typeof(global::Windows.UI.Xaml.DependencyObject);
            _typeTable[57] = typeof(global::VideoCleaner.Utils.AdjustToWindowSizeBehavior);
            _typeTable[58] = typeof(global::VideoCleaner.Utils.DialogButtonTextBehavior);
            _typeTable[59] = typeof(global::Caliburn.Micro.Action);
            _typeTable[60] = typeof(global::Caliburn.Micro.Message);
            _typeTable[61] = typeof(int);
            _typeTable[62] = typeof(global::Windows.UI.Xaml.Media.MediaElementState);
            _typeTable[63] = typeof(global::VideoCleaner.Views.PageBase);
            _typeTable[64] = typeof(global::Windows.UI.Xaml.Controls.Page);
            _typeTable[65] = typeof(global::Windows.UI.Xaml.Controls.UserControl);
            _typeTable[66] = typeof(global::VideoCleaner.Views.AboutView);
            _typeTable[67] = typeof(global::VideoCleaner.Utils.AdjustToContainerSizeBehavior);
            _typeTable[68] = typeof(global::Windows.UI.Xaml.Thickness);
            _typeTable[69] = typeof(global::Windows.UI.Xaml.FrameworkElement);
            _typeTable[70] = typeof(global::VideoCleaner.Views.ChooseMediaView);
            _typeTable[71] = typeof(global::VideoCleaner.Views.EditMediaView);
            _typeTable[72] = typeof(global::VideoCleaner.Views.ExtendedSplashView);
        }

        private int LookupTypeIndexByName(string typeName)
        {
            if (_typeNameTable == null)
            {
                InitTypeTables();
            }
            for (int i=0; i<_typeNameTable.Length; i++)
            {
                if (string.CompareOrdinal(_typeNameTable[i], typeName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }
        
        private int LookupTypeIndexByType(global::System.Type type)
        {
            if (_typeTable == null)
            {
                InitTypeTables();
            }
            for(int i=0; i<_typeTable.Length; i++)
            {
                if (type == _typeTable[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private object Activate_6_BoxButton()
        {
            return new global::VideoCleaner.Controllers.BoxButton();
        }
        private object Activate_10_PlayButton()
        {
            return new global::VideoCleaner.Controllers.PlayButton();
        }
        private object Activate_11_IconButton()
        {
            return new global::VideoCleaner.Controllers.IconButton();
        }
        private object Activate_13_VideoPlayer()
        {
            return new global::VideoCleaner.Controllers.VideoPlayer();
        }
        private object Activate_17_CleanerPreviewPanel()
        {
            return new global::RenderEngine.CleanerPreviewPanel();
        }
        private object Activate_25_TrimBar()
        {
            return new global::ZalveNo.Controls.Common.TrimBar();
        }
        private object Activate_26_TrimBarButton()
        {
            return new global::ZalveNo.Controls.Common.TrimBarButton();
        }
        private object Activate_28_DetailSlider()
        {
            return new global::VideoCleaner.Controllers.DetailSlider();
        }
        private object Activate_29_PopUpList()
        {
            return new global::VideoCleaner.Controllers.PopUpList();
        }
        private object Activate_30_List()
        {
            return new global::System.Collections.Generic.List<global::VideoCleaner.Models.FilterItem>();
        }
        private object Activate_34_ResetList()
        {
            return new global::VideoCleaner.Controllers.ResetList();
        }
        private object Activate_35_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::VideoCleaner.Models.ResetItem>();
        }
        private object Activate_36_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::VideoCleaner.Models.ResetItem>();
        }
        private object Activate_37_ResetItem()
        {
            return new global::VideoCleaner.Models.ResetItem();
        }
        private object Activate_38_PopUpMusicList()
        {
            return new global::VideoCleaner.Controllers.PopUpMusicList();
        }
        private object Activate_40_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::VideoCleaner.Models.AudioItem>();
        }
        private object Activate_41_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::VideoCleaner.Models.AudioItem>();
        }
        private object Activate_42_AudioItem()
        {
            return new global::VideoCleaner.Models.AudioItem();
        }
        private object Activate_43_MusicListItem()
        {
            return new global::VideoCleaner.Controllers.MusicListItem();
        }
        private object Activate_45_CustomMessageDialog()
        {
            return new global::VideoCleaner.Controllers.CustomMessageDialog();
        }
        private object Activate_46_TrialReminderMessageDialog()
        {
            return new global::VideoCleaner.Controllers.TrialReminderMessageDialog();
        }
        private object Activate_47_MissingRequirementsDialog()
        {
            return new global::VideoCleaner.Controllers.MissingRequirementsDialog();
        }
        private object Activate_48_UndoDialog()
        {
            return new global::VideoCleaner.Controllers.UndoDialog();
        }
        private object Activate_49_StartOverDialog()
        {
            return new global::VideoCleaner.Controllers.StartOverDialog();
        }
        private object Activate_50_ChooseMusicFirstDialog()
        {
            return new global::VideoCleaner.Controllers.ChooseMusicFirstDialog();
        }
        private object Activate_51_ErrorDialog()
        {
            return new global::VideoCleaner.Controllers.ErrorDialog();
        }
        private object Activate_52_ActionDialog()
        {
            return new global::VideoCleaner.Controllers.ActionDialog();
        }
        private object Activate_54_BehaviorCollection()
        {
            return new global::Microsoft.Xaml.Interactivity.BehaviorCollection();
        }
        private object Activate_57_AdjustToWindowSizeBehavior()
        {
            return new global::VideoCleaner.Utils.AdjustToWindowSizeBehavior();
        }
        private object Activate_58_DialogButtonTextBehavior()
        {
            return new global::VideoCleaner.Utils.DialogButtonTextBehavior();
        }
        private object Activate_63_PageBase()
        {
            return new global::VideoCleaner.Views.PageBase();
        }
        private object Activate_66_AboutView()
        {
            return new global::VideoCleaner.Views.AboutView();
        }
        private object Activate_67_AdjustToContainerSizeBehavior()
        {
            return new global::VideoCleaner.Utils.AdjustToContainerSizeBehavior();
        }
        private object Activate_70_ChooseMediaView()
        {
            return new global::VideoCleaner.Views.ChooseMediaView();
        }
        private object Activate_71_EditMediaView()
        {
            return new global::VideoCleaner.Views.EditMediaView();
        }
        private object Activate_72_ExtendedSplashView()
        {
            return new global::VideoCleaner.Views.ExtendedSplashView();
        }

        private void VectorAdd_30_List(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.FilterItem> collection = ((global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.FilterItem>)instance);
            global::VideoCleaner.Models.FilterItem typedItem = ((global::VideoCleaner.Models.FilterItem)item);
            collection.Add(typedItem);
        }
        private void VectorAdd_35_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.ResetItem> collection = ((global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.ResetItem>)instance);
            global::VideoCleaner.Models.ResetItem typedItem = ((global::VideoCleaner.Models.ResetItem)item);
            collection.Add(typedItem);
        }
        private void VectorAdd_36_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.ResetItem> collection = ((global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.ResetItem>)instance);
            global::VideoCleaner.Models.ResetItem typedItem = ((global::VideoCleaner.Models.ResetItem)item);
            collection.Add(typedItem);
        }
        private void VectorAdd_40_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.AudioItem> collection = ((global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.AudioItem>)instance);
            global::VideoCleaner.Models.AudioItem typedItem = ((global::VideoCleaner.Models.AudioItem)item);
            collection.Add(typedItem);
        }
        private void VectorAdd_41_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.AudioItem> collection = ((global::System.Collections.Generic.ICollection<global::VideoCleaner.Models.AudioItem>)instance);
            global::VideoCleaner.Models.AudioItem typedItem = ((global::VideoCleaner.Models.AudioItem)item);
            collection.Add(typedItem);
        }
        private void VectorAdd_54_BehaviorCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Windows.UI.Xaml.DependencyObject> collection = ((global::System.Collections.Generic.ICollection<global::Windows.UI.Xaml.DependencyObject>)instance);
            global::Windows.UI.Xaml.DependencyObject typedItem = ((global::Windows.UI.Xaml.DependencyObject)item);
            collection.Add(typedItem);
        }

        private global::Windows.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            XamlSystemBaseType xamlType = null;
            XamlUserType xamlUserType;
            string typeName = _typeNameTable[typeIndex];
            global::System.Type type = _typeTable[typeIndex];
            switch (typeIndex)
            {
                case 0:  // Caliburn.Micro.CaliburnApplication
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Application"));
                    xamlType = xamlUserType;
                    break;
                case 1:  // Windows.UI.Xaml.Application
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 2:  // Windows.UI.Color
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.AddMemberName("A");
                    xamlUserType.AddMemberName("B");
                    xamlUserType.AddMemberName("G");
                    xamlUserType.AddMemberName("R");
                    xamlType = xamlUserType;
                    break;
                case 3:  // System.ValueType
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlType = xamlUserType;
                    break;
                case 4:  // System.Object
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 5:  // System.Byte
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 6:  // VideoCleaner.Controllers.BoxButton
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_6_BoxButton;
                    xamlUserType.AddMemberName("Header");
                    xamlUserType.AddMemberName("HeaderSymbol");
                    xamlUserType.AddMemberName("Content");
                    xamlUserType.AddMemberName("Enabled");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 7:  // Windows.UI.Xaml.Controls.Control
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 8:  // System.String
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 9:  // System.Boolean
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 10:  // VideoCleaner.Controllers.PlayButton
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_10_PlayButton;
                    xamlUserType.AddMemberName("HeaderSymbol");
                    xamlUserType.AddMemberName("Content");
                    xamlUserType.AddMemberName("Enabled");
                    xamlUserType.AddMemberName("Playing");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 11:  // VideoCleaner.Controllers.IconButton
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_11_IconButton;
                    xamlUserType.AddMemberName("Enabled");
                    xamlUserType.AddMemberName("EnabledImage");
                    xamlUserType.AddMemberName("DisabledImage");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 12:  // Windows.UI.Xaml.Media.ImageSource
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 13:  // VideoCleaner.Controllers.VideoPlayer
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_13_VideoPlayer;
                    xamlUserType.AddMemberName("Trimmed");
                    xamlUserType.AddMemberName("StorageFile");
                    xamlUserType.AddMemberName("Position");
                    xamlUserType.AddMemberName("Length");
                    xamlUserType.AddMemberName("IsLoading");
                    xamlUserType.AddMemberName("LengthText");
                    xamlUserType.AddMemberName("ProgressPercentage");
                    xamlUserType.AddMemberName("Progress");
                    xamlUserType.AddMemberName("IsPlaying");
                    xamlUserType.AddMemberName("PositionText");
                    xamlUserType.AddMemberName("TrimStartPercent");
                    xamlUserType.AddMemberName("TrimEndPercent");
                    xamlUserType.AddMemberName("IsSeeking");
                    xamlUserType.AddMemberName("VideoPreviewPanel");
                    xamlUserType.AddMemberName("PreviewService");
                    xamlUserType.AddMemberName("VideoElementRect");
                    xamlUserType.AddMemberName("LandScapeResolution");
                    xamlUserType.AddMemberName("SquareResolution");
                    xamlUserType.AddMemberName("PortraitResolution");
                    xamlUserType.AddMemberName("ErrorCommand");
                    xamlUserType.AddMemberName("SelectedSize");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 14:  // Windows.Storage.StorageFile
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 15:  // System.TimeSpan
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 16:  // System.Double
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 17:  // RenderEngine.CleanerPreviewPanel
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("RenderEngine.DirectXPanelBase"));
                    xamlUserType.Activator = Activate_17_CleanerPreviewPanel;
                    xamlUserType.AddMemberName("EffectsEnabled");
                    xamlUserType.AddMemberName("Mute");
                    xamlUserType.AddMemberName("AudioTrackInPoint");
                    xamlUserType.AddMemberName("AudioTrackLoop");
                    xamlUserType.AddMemberName("AudioTrackVolume");
                    xamlUserType.AddMemberName("Volume");
                    xamlUserType.AddMemberName("Resolution");
                    xamlUserType.AddMemberName("Scale");
                    xamlUserType.AddMemberName("TranslationY");
                    xamlUserType.AddMemberName("TranslationX");
                    xamlUserType.AddMemberName("MirrorVertical");
                    xamlUserType.AddMemberName("MirrorHorizontal");
                    xamlUserType.AddMemberName("Rotation");
                    xamlUserType.AddMemberName("PaddingColor");
                    xamlUserType.AddMemberName("Saturation");
                    xamlUserType.AddMemberName("Contrast");
                    xamlUserType.AddMemberName("Exposure");
                    xamlUserType.AddMemberName("Speed");
                    xamlUserType.AddMemberName("SpeedAdjustedVideoOutPoint");
                    xamlUserType.AddMemberName("SpeedAdjustedVideoInPoint");
                    xamlUserType.AddMemberName("VideoOutPoint");
                    xamlUserType.AddMemberName("VideoInPoint");
                    xamlUserType.AddMemberName("IsPaused");
                    xamlUserType.AddMemberName("CurrentState");
                    xamlUserType.AddMemberName("VideoDuration");
                    xamlUserType.AddMemberName("Position");
                    xamlType = xamlUserType;
                    break;
                case 18:  // RenderEngine.DirectXPanelBase
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.SwapChainPanel"));
                    xamlType = xamlUserType;
                    break;
                case 19:  // Windows.UI.Xaml.Controls.SwapChainPanel
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 20:  // Windows.UI.Xaml.Controls.Panel
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 21:  // VideoCleaner.Services.StreamingPreviewService
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.SetIsReturnTypeStub();
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 22:  // Windows.Foundation.Rect
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 23:  // RenderEngine.Media.Size
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 24:  // System.Windows.Input.ICommand
                    xamlUserType = new XamlUserType(this, typeName, type, null);
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 25:  // ZalveNo.Controls.Common.TrimBar
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_25_TrimBar;
                    xamlUserType.AddMemberName("EnableTrim");
                    xamlUserType.AddMemberName("TrimStartPercent");
                    xamlUserType.AddMemberName("TrimEndPercent");
                    xamlUserType.AddMemberName("MinTrimPercent");
                    xamlUserType.AddMemberName("IsSeeking");
                    xamlUserType.AddMemberName("Progress");
                    xamlUserType.AddMemberName("MinTrimLengthText");
                    xamlUserType.AddMemberName("ProgressWidth");
                    xamlUserType.AddMemberName("TrimmedWidth");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 26:  // ZalveNo.Controls.Common.TrimBarButton
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_26_TrimBarButton;
                    xamlUserType.AddMemberName("Stroke");
                    xamlUserType.AddMemberName("StrokeThickness");
                    xamlUserType.AddMemberName("Fill");
                    xamlUserType.AddMemberName("IsPressed");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 27:  // Windows.UI.Xaml.Media.Brush
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 28:  // VideoCleaner.Controllers.DetailSlider
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_28_DetailSlider;
                    xamlUserType.AddMemberName("MinValue");
                    xamlUserType.AddMemberName("MaxValue");
                    xamlUserType.AddMemberName("CurrentValue");
                    xamlUserType.AddMemberName("MajorDivisionsCount");
                    xamlUserType.AddMemberName("MinorDivisionsCount");
                    xamlUserType.AddMemberName("ValueFormat");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 29:  // VideoCleaner.Controllers.PopUpList
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_29_PopUpList;
                    xamlUserType.AddMemberName("ListIdentifier");
                    xamlUserType.AddMemberName("ItemsSource");
                    xamlUserType.AddMemberName("SelectedItem");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 30:  // System.Collections.Generic.List<VideoCleaner.Models.FilterItem>
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.CollectionAdd = VectorAdd_30_List;
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 31:  // VideoCleaner.Models.FilterItem
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.AddMemberName("Filter");
                    xamlUserType.AddMemberName("Thumbnail");
                    xamlUserType.AddMemberName("Name");
                    xamlUserType.AddMemberName("ShortName");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 32:  // RenderEngine.Styles.Services.IFilter
                    xamlUserType = new XamlUserType(this, typeName, type, null);
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 33:  // Windows.UI.Xaml.Media.Imaging.WriteableBitmap
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 34:  // VideoCleaner.Controllers.ResetList
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_34_ResetList;
                    xamlUserType.AddMemberName("ItemsSource");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 35:  // System.Collections.ObjectModel.ObservableCollection<VideoCleaner.Models.ResetItem>
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<VideoCleaner.Models.ResetItem>"));
                    xamlUserType.CollectionAdd = VectorAdd_35_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 36:  // System.Collections.ObjectModel.Collection<VideoCleaner.Models.ResetItem>
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_36_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_36_Collection;
                    xamlType = xamlUserType;
                    break;
                case 37:  // VideoCleaner.Models.ResetItem
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_37_ResetItem;
                    xamlUserType.AddMemberName("Name");
                    xamlUserType.AddMemberName("Tag");
                    xamlUserType.AddMemberName("Header");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 38:  // VideoCleaner.Controllers.PopUpMusicList
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_38_PopUpMusicList;
                    xamlUserType.AddMemberName("ItemsSourceOrdered");
                    xamlUserType.AddMemberName("ListIdentifier");
                    xamlUserType.AddMemberName("ItemsSource");
                    xamlUserType.AddMemberName("SelectedItem");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 39:  // System.Linq.IOrderedEnumerable<VideoCleaner.Models.AudioItem>
                    xamlUserType = new XamlUserType(this, typeName, type, null);
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 40:  // System.Collections.ObjectModel.ObservableCollection<VideoCleaner.Models.AudioItem>
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<VideoCleaner.Models.AudioItem>"));
                    xamlUserType.CollectionAdd = VectorAdd_40_ObservableCollection;
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 41:  // System.Collections.ObjectModel.Collection<VideoCleaner.Models.AudioItem>
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_41_Collection;
                    xamlUserType.CollectionAdd = VectorAdd_41_Collection;
                    xamlType = xamlUserType;
                    break;
                case 42:  // VideoCleaner.Models.AudioItem
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.Activator = Activate_42_AudioItem;
                    xamlUserType.AddMemberName("StorageFile");
                    xamlUserType.AddMemberName("Artist");
                    xamlUserType.AddMemberName("Title");
                    xamlUserType.AddMemberName("Album");
                    xamlUserType.AddMemberName("ListName");
                    xamlUserType.AddMemberName("Duration");
                    xamlUserType.AddMemberName("Id");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 43:  // VideoCleaner.Controllers.MusicListItem
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_43_MusicListItem;
                    xamlUserType.AddMemberName("IsPlaying");
                    xamlUserType.AddMemberName("MusicPlayer");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 44:  // Windows.UI.Xaml.Controls.MediaElement
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 45:  // VideoCleaner.Controllers.CustomMessageDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_45_CustomMessageDialog;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 46:  // VideoCleaner.Controllers.TrialReminderMessageDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_46_TrialReminderMessageDialog;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 47:  // VideoCleaner.Controllers.MissingRequirementsDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_47_MissingRequirementsDialog;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 48:  // VideoCleaner.Controllers.UndoDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_48_UndoDialog;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 49:  // VideoCleaner.Controllers.StartOverDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_49_StartOverDialog;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 50:  // VideoCleaner.Controllers.ChooseMusicFirstDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_50_ChooseMusicFirstDialog;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 51:  // VideoCleaner.Controllers.ErrorDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_51_ErrorDialog;
                    xamlUserType.AddMemberName("Header");
                    xamlUserType.AddMemberName("Message");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 52:  // VideoCleaner.Controllers.ActionDialog
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    xamlUserType.Activator = Activate_52_ActionDialog;
                    xamlUserType.AddMemberName("Header");
                    xamlUserType.AddMemberName("Message");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 53:  // Microsoft.Xaml.Interactivity.Interaction
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.AddMemberName("Behaviors");
                    xamlType = xamlUserType;
                    break;
                case 54:  // Microsoft.Xaml.Interactivity.BehaviorCollection
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.DependencyObjectCollection"));
                    xamlUserType.CollectionAdd = VectorAdd_54_BehaviorCollection;
                    xamlUserType.SetIsReturnTypeStub();
                    xamlType = xamlUserType;
                    break;
                case 55:  // Windows.UI.Xaml.DependencyObjectCollection
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 56:  // Windows.UI.Xaml.DependencyObject
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 57:  // VideoCleaner.Utils.AdjustToWindowSizeBehavior
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.DependencyObject"));
                    xamlUserType.Activator = Activate_57_AdjustToWindowSizeBehavior;
                    xamlUserType.AddMemberName("Offset");
                    xamlUserType.AddMemberName("DesiredItemWidth");
                    xamlUserType.AddMemberName("AssociatedObject");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 58:  // VideoCleaner.Utils.DialogButtonTextBehavior
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.DependencyObject"));
                    xamlUserType.Activator = Activate_58_DialogButtonTextBehavior;
                    xamlUserType.AddMemberName("AssociatedObject");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 59:  // Caliburn.Micro.Action
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.AddMemberName("TargetWithoutContext");
                    xamlUserType.AddMemberName("Target");
                    xamlType = xamlUserType;
                    break;
                case 60:  // Caliburn.Micro.Message
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                    xamlUserType.AddMemberName("Attach");
                    xamlUserType.AddMemberName("Handler");
                    xamlType = xamlUserType;
                    break;
                case 61:  // System.Int32
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 62:  // Windows.UI.Xaml.Media.MediaElementState
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 63:  // VideoCleaner.Views.PageBase
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Page"));
                    xamlUserType.Activator = Activate_63_PageBase;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 64:  // Windows.UI.Xaml.Controls.Page
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 65:  // Windows.UI.Xaml.Controls.UserControl
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 66:  // VideoCleaner.Views.AboutView
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("VideoCleaner.Views.PageBase"));
                    xamlUserType.Activator = Activate_66_AboutView;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 67:  // VideoCleaner.Utils.AdjustToContainerSizeBehavior
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.DependencyObject"));
                    xamlUserType.Activator = Activate_67_AdjustToContainerSizeBehavior;
                    xamlUserType.AddMemberName("DesiredColumns");
                    xamlUserType.AddMemberName("ColumnMargin");
                    xamlUserType.AddMemberName("Container");
                    xamlUserType.AddMemberName("PreserveRatio");
                    xamlUserType.AddMemberName("AssociatedObject");
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 68:  // Windows.UI.Xaml.Thickness
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 69:  // Windows.UI.Xaml.FrameworkElement
                    xamlType = new XamlSystemBaseType(typeName, type);
                    break;
                case 70:  // VideoCleaner.Views.ChooseMediaView
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Page"));
                    xamlUserType.Activator = Activate_70_ChooseMediaView;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 71:  // VideoCleaner.Views.EditMediaView
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("VideoCleaner.Views.PageBase"));
                    xamlUserType.Activator = Activate_71_EditMediaView;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
                case 72:  // VideoCleaner.Views.ExtendedSplashView
                    xamlUserType = new XamlUserType(this, typeName, type, GetXamlTypeByName("VideoCleaner.Views.PageBase"));
                    xamlUserType.Activator = Activate_72_ExtendedSplashView;
                    xamlUserType.SetIsLocalType();
                    xamlType = xamlUserType;
                    break;
            }
            return xamlType;
        }

        private global::System.Collections.Generic.List<global::Windows.UI.Xaml.Markup.IXamlMetadataProvider> _otherProviders;
        private global::System.Collections.Generic.List<global::Windows.UI.Xaml.Markup.IXamlMetadataProvider> OtherProviders
        {
            get
            {
                if (_otherProviders == null)
                {
                    _otherProviders = new global::System.Collections.Generic.List<global::Windows.UI.Xaml.Markup.IXamlMetadataProvider>();
                    global::Windows.UI.Xaml.Markup.IXamlMetadataProvider xmp;
                    xmp = new global::Caliburn.Micro.XamlMetadataProvider();
                    _otherProviders.Add(xmp);
                    xmp = new global::RenderEngine.Styles.Phone.RenderEngine_Styles_Phone_XamlTypeInfo.XamlMetaDataProvider();
                    _otherProviders.Add(xmp);
                }
                return _otherProviders;
            }
        }


        private global::Windows.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            global::Windows.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Windows.UI.Xaml.Markup.IXamlType foundXamlType = null; // could even be metadata stub
            
            foreach (global::Windows.UI.Xaml.Markup.IXamlMetadataProvider prov in OtherProviders)
            {
                xamlType = prov.GetXamlType(typeName);
                if (xamlType != null)
                {
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    foundXamlType = xamlType;
                }
            }
            return foundXamlType;  // last stub metadata
        }

        private global::Windows.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForType(global::System.Type type)
        {
            global::Windows.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Windows.UI.Xaml.Markup.IXamlType foundXamlType = null;
            
            foreach (global::Windows.UI.Xaml.Markup.IXamlMetadataProvider prov in OtherProviders)
            {
                xamlType = prov.GetXamlType(type);
                if (xamlType!= null)
                {
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    foundXamlType = xamlType;
                }
            }
            return foundXamlType;  // last stub metadata
        }

        private object get_0_Color_A(object instance)
        {
            return ((global::Windows.UI.Color)instance).A;
        }
        private void set_0_Color_A(object instance, object Value)
        {
            var that = ((global::Windows.UI.Color)instance);
            that.A = (global::System.Byte) Value;
        }
        private object get_1_Color_B(object instance)
        {
            return ((global::Windows.UI.Color)instance).B;
        }
        private void set_1_Color_B(object instance, object Value)
        {
            var that = ((global::Windows.UI.Color)instance);
            that.B = (global::System.Byte) Value;
        }
        private object get_2_Color_G(object instance)
        {
            return ((global::Windows.UI.Color)instance).G;
        }
        private void set_2_Color_G(object instance, object Value)
        {
            var that = ((global::Windows.UI.Color)instance);
            that.G = (global::System.Byte) Value;
        }
        private object get_3_Color_R(object instance)
        {
            return ((global::Windows.UI.Color)instance).R;
        }
        private void set_3_Color_R(object instance, object Value)
        {
            var that = ((global::Windows.UI.Color)instance);
            that.R = (global::System.Byte) Value;
        }
        private object get_4_BoxButton_Header(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            return that.Header;
        }
        private void set_4_BoxButton_Header(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            that.Header = (global::System.String) Value;
        }
        private object get_5_BoxButton_HeaderSymbol(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            return that.HeaderSymbol;
        }
        private void set_5_BoxButton_HeaderSymbol(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            that.HeaderSymbol = (global::System.String) Value;
        }
        private object get_6_BoxButton_Content(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            return that.Content;
        }
        private void set_6_BoxButton_Content(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            that.Content = (global::System.String) Value;
        }
        private object get_7_BoxButton_Enabled(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            return that.Enabled;
        }
        private void set_7_BoxButton_Enabled(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.BoxButton)instance);
            that.Enabled = (global::System.Boolean) Value;
        }
        private object get_8_PlayButton_HeaderSymbol(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            return that.HeaderSymbol;
        }
        private void set_8_PlayButton_HeaderSymbol(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            that.HeaderSymbol = (global::System.String) Value;
        }
        private object get_9_PlayButton_Content(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            return that.Content;
        }
        private void set_9_PlayButton_Content(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            that.Content = (global::System.String) Value;
        }
        private object get_10_PlayButton_Enabled(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            return that.Enabled;
        }
        private void set_10_PlayButton_Enabled(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            that.Enabled = (global::System.Boolean) Value;
        }
        private object get_11_PlayButton_Playing(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            return that.Playing;
        }
        private void set_11_PlayButton_Playing(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PlayButton)instance);
            that.Playing = (global::System.Boolean) Value;
        }
        private object get_12_IconButton_Enabled(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.IconButton)instance);
            return that.Enabled;
        }
        private void set_12_IconButton_Enabled(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.IconButton)instance);
            that.Enabled = (global::System.Boolean) Value;
        }
        private object get_13_IconButton_EnabledImage(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.IconButton)instance);
            return that.EnabledImage;
        }
        private void set_13_IconButton_EnabledImage(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.IconButton)instance);
            that.EnabledImage = (global::Windows.UI.Xaml.Media.ImageSource) Value;
        }
        private object get_14_IconButton_DisabledImage(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.IconButton)instance);
            return that.DisabledImage;
        }
        private void set_14_IconButton_DisabledImage(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.IconButton)instance);
            that.DisabledImage = (global::Windows.UI.Xaml.Media.ImageSource) Value;
        }
        private object get_15_VideoPlayer_Trimmed(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.Trimmed;
        }
        private void set_15_VideoPlayer_Trimmed(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.Trimmed = (global::System.Boolean) Value;
        }
        private object get_16_VideoPlayer_StorageFile(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.StorageFile;
        }
        private void set_16_VideoPlayer_StorageFile(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.StorageFile = (global::Windows.Storage.StorageFile) Value;
        }
        private object get_17_VideoPlayer_Position(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.Position;
        }
        private void set_17_VideoPlayer_Position(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.Position = (global::System.TimeSpan) Value;
        }
        private object get_18_VideoPlayer_Length(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.Length;
        }
        private void set_18_VideoPlayer_Length(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.Length = (global::System.TimeSpan) Value;
        }
        private object get_19_VideoPlayer_IsLoading(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.IsLoading;
        }
        private void set_19_VideoPlayer_IsLoading(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.IsLoading = (global::System.Boolean) Value;
        }
        private object get_20_VideoPlayer_LengthText(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.LengthText;
        }
        private void set_20_VideoPlayer_LengthText(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.LengthText = (global::System.String) Value;
        }
        private object get_21_VideoPlayer_ProgressPercentage(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.ProgressPercentage;
        }
        private void set_21_VideoPlayer_ProgressPercentage(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.ProgressPercentage = (global::System.Double) Value;
        }
        private object get_22_VideoPlayer_Progress(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.Progress;
        }
        private void set_22_VideoPlayer_Progress(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.Progress = (global::System.Double) Value;
        }
        private object get_23_VideoPlayer_IsPlaying(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.IsPlaying;
        }
        private void set_23_VideoPlayer_IsPlaying(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.IsPlaying = (global::System.Boolean) Value;
        }
        private object get_24_VideoPlayer_PositionText(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.PositionText;
        }
        private void set_24_VideoPlayer_PositionText(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.PositionText = (global::System.String) Value;
        }
        private object get_25_VideoPlayer_TrimStartPercent(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.TrimStartPercent;
        }
        private void set_25_VideoPlayer_TrimStartPercent(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.TrimStartPercent = (global::System.Double) Value;
        }
        private object get_26_VideoPlayer_TrimEndPercent(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.TrimEndPercent;
        }
        private void set_26_VideoPlayer_TrimEndPercent(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.TrimEndPercent = (global::System.Double) Value;
        }
        private object get_27_VideoPlayer_IsSeeking(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.IsSeeking;
        }
        private void set_27_VideoPlayer_IsSeeking(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.IsSeeking = (global::System.Boolean) Value;
        }
        private object get_28_VideoPlayer_VideoPreviewPanel(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.VideoPreviewPanel;
        }
        private void set_28_VideoPlayer_VideoPreviewPanel(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.VideoPreviewPanel = (global::RenderEngine.CleanerPreviewPanel) Value;
        }
        private object get_29_VideoPlayer_PreviewService(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.PreviewService;
        }
        private void set_29_VideoPlayer_PreviewService(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.PreviewService = (global::VideoCleaner.Services.StreamingPreviewService) Value;
        }
        private object get_30_VideoPlayer_VideoElementRect(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.VideoElementRect;
        }
        private void set_30_VideoPlayer_VideoElementRect(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.VideoElementRect = (global::Windows.Foundation.Rect) Value;
        }
        private object get_31_VideoPlayer_LandScapeResolution(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.LandScapeResolution;
        }
        private void set_31_VideoPlayer_LandScapeResolution(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.LandScapeResolution = (global::RenderEngine.Media.Size) Value;
        }
        private object get_32_VideoPlayer_SquareResolution(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.SquareResolution;
        }
        private void set_32_VideoPlayer_SquareResolution(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.SquareResolution = (global::RenderEngine.Media.Size) Value;
        }
        private object get_33_VideoPlayer_PortraitResolution(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.PortraitResolution;
        }
        private void set_33_VideoPlayer_PortraitResolution(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.PortraitResolution = (global::RenderEngine.Media.Size) Value;
        }
        private object get_34_VideoPlayer_ErrorCommand(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.ErrorCommand;
        }
        private void set_34_VideoPlayer_ErrorCommand(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.ErrorCommand = (global::System.Windows.Input.ICommand) Value;
        }
        private object get_35_VideoPlayer_SelectedSize(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            return that.SelectedSize;
        }
        private void set_35_VideoPlayer_SelectedSize(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.VideoPlayer)instance);
            that.SelectedSize = (global::RenderEngine.Media.Size) Value;
        }
        private object get_36_TrimBar_EnableTrim(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.EnableTrim;
        }
        private void set_36_TrimBar_EnableTrim(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.EnableTrim = (global::System.Boolean) Value;
        }
        private object get_37_TrimBar_TrimStartPercent(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.TrimStartPercent;
        }
        private void set_37_TrimBar_TrimStartPercent(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.TrimStartPercent = (global::System.Double) Value;
        }
        private object get_38_TrimBar_TrimEndPercent(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.TrimEndPercent;
        }
        private void set_38_TrimBar_TrimEndPercent(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.TrimEndPercent = (global::System.Double) Value;
        }
        private object get_39_TrimBar_MinTrimPercent(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.MinTrimPercent;
        }
        private void set_39_TrimBar_MinTrimPercent(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.MinTrimPercent = (global::System.Double) Value;
        }
        private object get_40_TrimBar_IsSeeking(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.IsSeeking;
        }
        private void set_40_TrimBar_IsSeeking(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.IsSeeking = (global::System.Boolean) Value;
        }
        private object get_41_TrimBar_Progress(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.Progress;
        }
        private void set_41_TrimBar_Progress(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.Progress = (global::System.Double) Value;
        }
        private object get_42_TrimBar_MinTrimLengthText(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.MinTrimLengthText;
        }
        private void set_42_TrimBar_MinTrimLengthText(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.MinTrimLengthText = (global::System.String) Value;
        }
        private object get_43_TrimBar_ProgressWidth(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.ProgressWidth;
        }
        private void set_43_TrimBar_ProgressWidth(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.ProgressWidth = (global::System.Double) Value;
        }
        private object get_44_TrimBar_TrimmedWidth(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            return that.TrimmedWidth;
        }
        private void set_44_TrimBar_TrimmedWidth(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBar)instance);
            that.TrimmedWidth = (global::System.Double) Value;
        }
        private object get_45_TrimBarButton_Stroke(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            return that.Stroke;
        }
        private void set_45_TrimBarButton_Stroke(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            that.Stroke = (global::Windows.UI.Xaml.Media.Brush) Value;
        }
        private object get_46_TrimBarButton_StrokeThickness(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            return that.StrokeThickness;
        }
        private void set_46_TrimBarButton_StrokeThickness(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            that.StrokeThickness = (global::System.Double) Value;
        }
        private object get_47_TrimBarButton_Fill(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            return that.Fill;
        }
        private void set_47_TrimBarButton_Fill(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            that.Fill = (global::Windows.UI.Xaml.Media.Brush) Value;
        }
        private object get_48_TrimBarButton_IsPressed(object instance)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            return that.IsPressed;
        }
        private void set_48_TrimBarButton_IsPressed(object instance, object Value)
        {
            var that = ((global::ZalveNo.Controls.Common.TrimBarButton)instance);
            that.IsPressed = (global::System.Boolean) Value;
        }
        private object get_49_DetailSlider_MinValue(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            return that.MinValue;
        }
        private void set_49_DetailSlider_MinValue(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            that.MinValue = (global::System.Double) Value;
        }
        private object get_50_DetailSlider_MaxValue(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            return that.MaxValue;
        }
        private void set_50_DetailSlider_MaxValue(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            that.MaxValue = (global::System.Double) Value;
        }
        private object get_51_DetailSlider_CurrentValue(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            return that.CurrentValue;
        }
        private void set_51_DetailSlider_CurrentValue(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            that.CurrentValue = (global::System.Double) Value;
        }
        private object get_52_DetailSlider_MajorDivisionsCount(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            return that.MajorDivisionsCount;
        }
        private void set_52_DetailSlider_MajorDivisionsCount(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            that.MajorDivisionsCount = (global::System.Double) Value;
        }
        private object get_53_DetailSlider_MinorDivisionsCount(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            return that.MinorDivisionsCount;
        }
        private void set_53_DetailSlider_MinorDivisionsCount(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            that.MinorDivisionsCount = (global::System.Double) Value;
        }
        private object get_54_DetailSlider_ValueFormat(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            return that.ValueFormat;
        }
        private void set_54_DetailSlider_ValueFormat(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.DetailSlider)instance);
            that.ValueFormat = (global::System.String) Value;
        }
        private object get_55_PopUpList_ListIdentifier(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpList)instance);
            return that.ListIdentifier;
        }
        private void set_55_PopUpList_ListIdentifier(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpList)instance);
            that.ListIdentifier = (global::System.String) Value;
        }
        private object get_56_PopUpList_ItemsSource(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpList)instance);
            return that.ItemsSource;
        }
        private void set_56_PopUpList_ItemsSource(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpList)instance);
            that.ItemsSource = (global::System.Collections.Generic.List<global::VideoCleaner.Models.FilterItem>) Value;
        }
        private object get_57_FilterItem_Filter(object instance)
        {
            var that = ((global::VideoCleaner.Models.FilterItem)instance);
            return that.Filter;
        }
        private object get_58_FilterItem_Thumbnail(object instance)
        {
            var that = ((global::VideoCleaner.Models.FilterItem)instance);
            return that.Thumbnail;
        }
        private void set_58_FilterItem_Thumbnail(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.FilterItem)instance);
            that.Thumbnail = (global::Windows.UI.Xaml.Media.Imaging.WriteableBitmap) Value;
        }
        private object get_59_FilterItem_Name(object instance)
        {
            var that = ((global::VideoCleaner.Models.FilterItem)instance);
            return that.Name;
        }
        private object get_60_FilterItem_ShortName(object instance)
        {
            var that = ((global::VideoCleaner.Models.FilterItem)instance);
            return that.ShortName;
        }
        private object get_61_PopUpList_SelectedItem(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpList)instance);
            return that.SelectedItem;
        }
        private void set_61_PopUpList_SelectedItem(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpList)instance);
            that.SelectedItem = (global::VideoCleaner.Models.FilterItem) Value;
        }
        private object get_62_ResetList_ItemsSource(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.ResetList)instance);
            return that.ItemsSource;
        }
        private void set_62_ResetList_ItemsSource(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.ResetList)instance);
            that.ItemsSource = (global::System.Collections.ObjectModel.ObservableCollection<global::VideoCleaner.Models.ResetItem>) Value;
        }
        private object get_63_ResetItem_Name(object instance)
        {
            var that = ((global::VideoCleaner.Models.ResetItem)instance);
            return that.Name;
        }
        private void set_63_ResetItem_Name(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.ResetItem)instance);
            that.Name = (global::System.String) Value;
        }
        private object get_64_ResetItem_Tag(object instance)
        {
            var that = ((global::VideoCleaner.Models.ResetItem)instance);
            return that.Tag;
        }
        private void set_64_ResetItem_Tag(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.ResetItem)instance);
            that.Tag = (global::System.String) Value;
        }
        private object get_65_ResetItem_Header(object instance)
        {
            var that = ((global::VideoCleaner.Models.ResetItem)instance);
            return that.Header;
        }
        private object get_66_PopUpMusicList_ItemsSourceOrdered(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            return that.ItemsSourceOrdered;
        }
        private void set_66_PopUpMusicList_ItemsSourceOrdered(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            that.ItemsSourceOrdered = (global::System.Linq.IOrderedEnumerable<global::VideoCleaner.Models.AudioItem>) Value;
        }
        private object get_67_PopUpMusicList_ListIdentifier(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            return that.ListIdentifier;
        }
        private void set_67_PopUpMusicList_ListIdentifier(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            that.ListIdentifier = (global::System.String) Value;
        }
        private object get_68_PopUpMusicList_ItemsSource(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            return that.ItemsSource;
        }
        private void set_68_PopUpMusicList_ItemsSource(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            that.ItemsSource = (global::System.Collections.ObjectModel.ObservableCollection<global::VideoCleaner.Models.AudioItem>) Value;
        }
        private object get_69_AudioItem_StorageFile(object instance)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            return that.StorageFile;
        }
        private void set_69_AudioItem_StorageFile(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            that.StorageFile = (global::Windows.Storage.StorageFile) Value;
        }
        private object get_70_AudioItem_Artist(object instance)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            return that.Artist;
        }
        private void set_70_AudioItem_Artist(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            that.Artist = (global::System.String) Value;
        }
        private object get_71_AudioItem_Title(object instance)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            return that.Title;
        }
        private void set_71_AudioItem_Title(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            that.Title = (global::System.String) Value;
        }
        private object get_72_AudioItem_Album(object instance)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            return that.Album;
        }
        private void set_72_AudioItem_Album(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            that.Album = (global::System.String) Value;
        }
        private object get_73_AudioItem_ListName(object instance)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            return that.ListName;
        }
        private void set_73_AudioItem_ListName(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            that.ListName = (global::System.String) Value;
        }
        private object get_74_AudioItem_Duration(object instance)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            return that.Duration;
        }
        private void set_74_AudioItem_Duration(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            that.Duration = (global::System.TimeSpan) Value;
        }
        private object get_75_AudioItem_Id(object instance)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            return that.Id;
        }
        private void set_75_AudioItem_Id(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Models.AudioItem)instance);
            that.Id = (global::System.Double) Value;
        }
        private object get_76_PopUpMusicList_SelectedItem(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            return that.SelectedItem;
        }
        private void set_76_PopUpMusicList_SelectedItem(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.PopUpMusicList)instance);
            that.SelectedItem = (global::VideoCleaner.Models.AudioItem) Value;
        }
        private object get_77_MusicListItem_IsPlaying(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.MusicListItem)instance);
            return that.IsPlaying;
        }
        private void set_77_MusicListItem_IsPlaying(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.MusicListItem)instance);
            that.IsPlaying = (global::System.Boolean) Value;
        }
        private object get_78_MusicListItem_MusicPlayer(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.MusicListItem)instance);
            return that.MusicPlayer;
        }
        private void set_78_MusicListItem_MusicPlayer(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.MusicListItem)instance);
            that.MusicPlayer = (global::Windows.UI.Xaml.Controls.MediaElement) Value;
        }
        private object get_79_ErrorDialog_Header(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.ErrorDialog)instance);
            return that.Header;
        }
        private void set_79_ErrorDialog_Header(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.ErrorDialog)instance);
            that.Header = (global::System.String) Value;
        }
        private object get_80_ErrorDialog_Message(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.ErrorDialog)instance);
            return that.Message;
        }
        private void set_80_ErrorDialog_Message(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.ErrorDialog)instance);
            that.Message = (global::System.String) Value;
        }
        private object get_81_ActionDialog_Header(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.ActionDialog)instance);
            return that.Header;
        }
        private void set_81_ActionDialog_Header(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.ActionDialog)instance);
            that.Header = (global::System.String) Value;
        }
        private object get_82_ActionDialog_Message(object instance)
        {
            var that = ((global::VideoCleaner.Controllers.ActionDialog)instance);
            return that.Message;
        }
        private void set_82_ActionDialog_Message(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Controllers.ActionDialog)instance);
            that.Message = (global::System.String) Value;
        }
        private object get_83_Interaction_Behaviors(object instance)
        {
            return (global::Microsoft.Xaml.Interactivity.Interaction.GetBehaviors((global::Windows.UI.Xaml.DependencyObject)instance));
        }
        private void set_83_Interaction_Behaviors(object instance, object Value)
        {
            global::Microsoft.Xaml.Interactivity.Interaction.SetBehaviors(((global::Windows.UI.Xaml.DependencyObject)instance), (global::Microsoft.Xaml.Interactivity.BehaviorCollection) Value);
        }
        private object get_84_AdjustToWindowSizeBehavior_Offset(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToWindowSizeBehavior)instance);
            return that.Offset;
        }
        private void set_84_AdjustToWindowSizeBehavior_Offset(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToWindowSizeBehavior)instance);
            that.Offset = (global::System.Double) Value;
        }
        private object get_85_AdjustToWindowSizeBehavior_DesiredItemWidth(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToWindowSizeBehavior)instance);
            return that.DesiredItemWidth;
        }
        private void set_85_AdjustToWindowSizeBehavior_DesiredItemWidth(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToWindowSizeBehavior)instance);
            that.DesiredItemWidth = (global::System.Double) Value;
        }
        private object get_86_AdjustToWindowSizeBehavior_AssociatedObject(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToWindowSizeBehavior)instance);
            return that.AssociatedObject;
        }
        private object get_87_DialogButtonTextBehavior_AssociatedObject(object instance)
        {
            var that = ((global::VideoCleaner.Utils.DialogButtonTextBehavior)instance);
            return that.AssociatedObject;
        }
        private object get_88_Action_TargetWithoutContext(object instance)
        {
            return (global::Caliburn.Micro.Action.GetTargetWithoutContext((global::Windows.UI.Xaml.DependencyObject)instance));
        }
        private void set_88_Action_TargetWithoutContext(object instance, object Value)
        {
            global::Caliburn.Micro.Action.SetTargetWithoutContext(((global::Windows.UI.Xaml.DependencyObject)instance), Value);
        }
        private object get_89_Action_Target(object instance)
        {
            return (global::Caliburn.Micro.Action.GetTarget((global::Windows.UI.Xaml.DependencyObject)instance));
        }
        private void set_89_Action_Target(object instance, object Value)
        {
            global::Caliburn.Micro.Action.SetTarget(((global::Windows.UI.Xaml.DependencyObject)instance), Value);
        }
        private object get_90_Message_Attach(object instance)
        {
            return (global::Caliburn.Micro.Message.GetAttach((global::Windows.UI.Xaml.DependencyObject)instance));
        }
        private void set_90_Message_Attach(object instance, object Value)
        {
            global::Caliburn.Micro.Message.SetAttach(((global::Windows.UI.Xaml.DependencyObject)instance), (global::System.String) Value);
        }
        private object get_91_Message_Handler(object instance)
        {
            return (global::Caliburn.Micro.Message.GetHandler((global::Windows.UI.Xaml.DependencyObject)instance));
        }
        private void set_91_Message_Handler(object instance, object Value)
        {
            global::Caliburn.Micro.Message.SetHandler(((global::Windows.UI.Xaml.DependencyObject)instance), Value);
        }
        private object get_92_CleanerPreviewPanel_EffectsEnabled(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.EffectsEnabled;
        }
        private void set_92_CleanerPreviewPanel_EffectsEnabled(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.EffectsEnabled = (global::System.Boolean) Value;
        }
        private object get_93_CleanerPreviewPanel_Mute(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Mute;
        }
        private void set_93_CleanerPreviewPanel_Mute(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Mute = (global::System.Boolean) Value;
        }
        private object get_94_CleanerPreviewPanel_AudioTrackInPoint(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.AudioTrackInPoint;
        }
        private void set_94_CleanerPreviewPanel_AudioTrackInPoint(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.AudioTrackInPoint = (global::System.TimeSpan) Value;
        }
        private object get_95_CleanerPreviewPanel_AudioTrackLoop(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.AudioTrackLoop;
        }
        private void set_95_CleanerPreviewPanel_AudioTrackLoop(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.AudioTrackLoop = (global::System.Boolean) Value;
        }
        private object get_96_CleanerPreviewPanel_AudioTrackVolume(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.AudioTrackVolume;
        }
        private void set_96_CleanerPreviewPanel_AudioTrackVolume(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.AudioTrackVolume = (global::System.Int32) Value;
        }
        private object get_97_CleanerPreviewPanel_Volume(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Volume;
        }
        private void set_97_CleanerPreviewPanel_Volume(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Volume = (global::System.Int32) Value;
        }
        private object get_98_CleanerPreviewPanel_Resolution(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Resolution;
        }
        private void set_98_CleanerPreviewPanel_Resolution(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Resolution = (global::RenderEngine.Media.Size) Value;
        }
        private object get_99_CleanerPreviewPanel_Scale(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Scale;
        }
        private void set_99_CleanerPreviewPanel_Scale(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Scale = (global::System.Double) Value;
        }
        private object get_100_CleanerPreviewPanel_TranslationY(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.TranslationY;
        }
        private void set_100_CleanerPreviewPanel_TranslationY(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.TranslationY = (global::System.Int32) Value;
        }
        private object get_101_CleanerPreviewPanel_TranslationX(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.TranslationX;
        }
        private void set_101_CleanerPreviewPanel_TranslationX(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.TranslationX = (global::System.Int32) Value;
        }
        private object get_102_CleanerPreviewPanel_MirrorVertical(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.MirrorVertical;
        }
        private void set_102_CleanerPreviewPanel_MirrorVertical(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.MirrorVertical = (global::System.Boolean) Value;
        }
        private object get_103_CleanerPreviewPanel_MirrorHorizontal(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.MirrorHorizontal;
        }
        private void set_103_CleanerPreviewPanel_MirrorHorizontal(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.MirrorHorizontal = (global::System.Boolean) Value;
        }
        private object get_104_CleanerPreviewPanel_Rotation(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Rotation;
        }
        private void set_104_CleanerPreviewPanel_Rotation(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Rotation = (global::System.Int32) Value;
        }
        private object get_105_CleanerPreviewPanel_PaddingColor(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.PaddingColor;
        }
        private void set_105_CleanerPreviewPanel_PaddingColor(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.PaddingColor = (global::Windows.UI.Color) Value;
        }
        private object get_106_CleanerPreviewPanel_Saturation(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Saturation;
        }
        private void set_106_CleanerPreviewPanel_Saturation(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Saturation = (global::System.Int32) Value;
        }
        private object get_107_CleanerPreviewPanel_Contrast(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Contrast;
        }
        private void set_107_CleanerPreviewPanel_Contrast(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Contrast = (global::System.Int32) Value;
        }
        private object get_108_CleanerPreviewPanel_Exposure(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Exposure;
        }
        private void set_108_CleanerPreviewPanel_Exposure(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Exposure = (global::System.Int32) Value;
        }
        private object get_109_CleanerPreviewPanel_Speed(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Speed;
        }
        private void set_109_CleanerPreviewPanel_Speed(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.Speed = (global::System.Int32) Value;
        }
        private object get_110_CleanerPreviewPanel_SpeedAdjustedVideoOutPoint(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.SpeedAdjustedVideoOutPoint;
        }
        private void set_110_CleanerPreviewPanel_SpeedAdjustedVideoOutPoint(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.SpeedAdjustedVideoOutPoint = (global::System.TimeSpan) Value;
        }
        private object get_111_CleanerPreviewPanel_SpeedAdjustedVideoInPoint(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.SpeedAdjustedVideoInPoint;
        }
        private void set_111_CleanerPreviewPanel_SpeedAdjustedVideoInPoint(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.SpeedAdjustedVideoInPoint = (global::System.TimeSpan) Value;
        }
        private object get_112_CleanerPreviewPanel_VideoOutPoint(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.VideoOutPoint;
        }
        private void set_112_CleanerPreviewPanel_VideoOutPoint(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.VideoOutPoint = (global::System.TimeSpan) Value;
        }
        private object get_113_CleanerPreviewPanel_VideoInPoint(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.VideoInPoint;
        }
        private void set_113_CleanerPreviewPanel_VideoInPoint(object instance, object Value)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            that.VideoInPoint = (global::System.TimeSpan) Value;
        }
        private object get_114_CleanerPreviewPanel_IsPaused(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.IsPaused;
        }
        private object get_115_CleanerPreviewPanel_CurrentState(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.CurrentState;
        }
        private object get_116_CleanerPreviewPanel_VideoDuration(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.VideoDuration;
        }
        private object get_117_CleanerPreviewPanel_Position(object instance)
        {
            var that = ((global::RenderEngine.CleanerPreviewPanel)instance);
            return that.Position;
        }
        private object get_118_AdjustToContainerSizeBehavior_DesiredColumns(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            return that.DesiredColumns;
        }
        private void set_118_AdjustToContainerSizeBehavior_DesiredColumns(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            that.DesiredColumns = (global::System.Int32) Value;
        }
        private object get_119_AdjustToContainerSizeBehavior_ColumnMargin(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            return that.ColumnMargin;
        }
        private void set_119_AdjustToContainerSizeBehavior_ColumnMargin(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            that.ColumnMargin = (global::Windows.UI.Xaml.Thickness) Value;
        }
        private object get_120_AdjustToContainerSizeBehavior_Container(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            return that.Container;
        }
        private void set_120_AdjustToContainerSizeBehavior_Container(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            that.Container = (global::Windows.UI.Xaml.FrameworkElement) Value;
        }
        private object get_121_AdjustToContainerSizeBehavior_PreserveRatio(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            return that.PreserveRatio;
        }
        private void set_121_AdjustToContainerSizeBehavior_PreserveRatio(object instance, object Value)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            that.PreserveRatio = (global::System.Boolean) Value;
        }
        private object get_122_AdjustToContainerSizeBehavior_AssociatedObject(object instance)
        {
            var that = ((global::VideoCleaner.Utils.AdjustToContainerSizeBehavior)instance);
            return that.AssociatedObject;
        }

        private global::Windows.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            XamlMember xamlMember = null;

            switch (longMemberName)
            {
                case "Windows.UI.Color.A":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "A", "Byte");
                    xamlMember.Getter = get_0_Color_A;
                    xamlMember.Setter = set_0_Color_A;
                    break;
                }
                case "Windows.UI.Color.B":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "B", "Byte");
                    xamlMember.Getter = get_1_Color_B;
                    xamlMember.Setter = set_1_Color_B;
                    break;
                }
                case "Windows.UI.Color.G":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "G", "Byte");
                    xamlMember.Getter = get_2_Color_G;
                    xamlMember.Setter = set_2_Color_G;
                    break;
                }
                case "Windows.UI.Color.R":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "R", "Byte");
                    xamlMember.Getter = get_3_Color_R;
                    xamlMember.Setter = set_3_Color_R;
                    break;
                }
                case "VideoCleaner.Controllers.BoxButton.Header":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.BoxButton");
                    xamlMember = new XamlMember(this, "Header", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_4_BoxButton_Header;
                    xamlMember.Setter = set_4_BoxButton_Header;
                    break;
                }
                case "VideoCleaner.Controllers.BoxButton.HeaderSymbol":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.BoxButton");
                    xamlMember = new XamlMember(this, "HeaderSymbol", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_5_BoxButton_HeaderSymbol;
                    xamlMember.Setter = set_5_BoxButton_HeaderSymbol;
                    break;
                }
                case "VideoCleaner.Controllers.BoxButton.Content":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.BoxButton");
                    xamlMember = new XamlMember(this, "Content", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_6_BoxButton_Content;
                    xamlMember.Setter = set_6_BoxButton_Content;
                    break;
                }
                case "VideoCleaner.Controllers.BoxButton.Enabled":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.BoxButton");
                    xamlMember = new XamlMember(this, "Enabled", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_7_BoxButton_Enabled;
                    xamlMember.Setter = set_7_BoxButton_Enabled;
                    break;
                }
                case "VideoCleaner.Controllers.PlayButton.HeaderSymbol":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PlayButton");
                    xamlMember = new XamlMember(this, "HeaderSymbol", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_8_PlayButton_HeaderSymbol;
                    xamlMember.Setter = set_8_PlayButton_HeaderSymbol;
                    break;
                }
                case "VideoCleaner.Controllers.PlayButton.Content":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PlayButton");
                    xamlMember = new XamlMember(this, "Content", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_9_PlayButton_Content;
                    xamlMember.Setter = set_9_PlayButton_Content;
                    break;
                }
                case "VideoCleaner.Controllers.PlayButton.Enabled":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PlayButton");
                    xamlMember = new XamlMember(this, "Enabled", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_10_PlayButton_Enabled;
                    xamlMember.Setter = set_10_PlayButton_Enabled;
                    break;
                }
                case "VideoCleaner.Controllers.PlayButton.Playing":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PlayButton");
                    xamlMember = new XamlMember(this, "Playing", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_11_PlayButton_Playing;
                    xamlMember.Setter = set_11_PlayButton_Playing;
                    break;
                }
                case "VideoCleaner.Controllers.IconButton.Enabled":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.IconButton");
                    xamlMember = new XamlMember(this, "Enabled", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_12_IconButton_Enabled;
                    xamlMember.Setter = set_12_IconButton_Enabled;
                    break;
                }
                case "VideoCleaner.Controllers.IconButton.EnabledImage":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.IconButton");
                    xamlMember = new XamlMember(this, "EnabledImage", "Windows.UI.Xaml.Media.ImageSource");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_13_IconButton_EnabledImage;
                    xamlMember.Setter = set_13_IconButton_EnabledImage;
                    break;
                }
                case "VideoCleaner.Controllers.IconButton.DisabledImage":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.IconButton");
                    xamlMember = new XamlMember(this, "DisabledImage", "Windows.UI.Xaml.Media.ImageSource");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_14_IconButton_DisabledImage;
                    xamlMember.Setter = set_14_IconButton_DisabledImage;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.Trimmed":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "Trimmed", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_15_VideoPlayer_Trimmed;
                    xamlMember.Setter = set_15_VideoPlayer_Trimmed;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.StorageFile":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "StorageFile", "Windows.Storage.StorageFile");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_16_VideoPlayer_StorageFile;
                    xamlMember.Setter = set_16_VideoPlayer_StorageFile;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.Position":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "Position", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_17_VideoPlayer_Position;
                    xamlMember.Setter = set_17_VideoPlayer_Position;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.Length":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "Length", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_18_VideoPlayer_Length;
                    xamlMember.Setter = set_18_VideoPlayer_Length;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.IsLoading":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "IsLoading", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_19_VideoPlayer_IsLoading;
                    xamlMember.Setter = set_19_VideoPlayer_IsLoading;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.LengthText":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "LengthText", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_20_VideoPlayer_LengthText;
                    xamlMember.Setter = set_20_VideoPlayer_LengthText;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.ProgressPercentage":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "ProgressPercentage", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_21_VideoPlayer_ProgressPercentage;
                    xamlMember.Setter = set_21_VideoPlayer_ProgressPercentage;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.Progress":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "Progress", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_22_VideoPlayer_Progress;
                    xamlMember.Setter = set_22_VideoPlayer_Progress;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.IsPlaying":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "IsPlaying", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_23_VideoPlayer_IsPlaying;
                    xamlMember.Setter = set_23_VideoPlayer_IsPlaying;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.PositionText":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "PositionText", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_24_VideoPlayer_PositionText;
                    xamlMember.Setter = set_24_VideoPlayer_PositionText;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.TrimStartPercent":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "TrimStartPercent", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_25_VideoPlayer_TrimStartPercent;
                    xamlMember.Setter = set_25_VideoPlayer_TrimStartPercent;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.TrimEndPercent":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "TrimEndPercent", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_26_VideoPlayer_TrimEndPercent;
                    xamlMember.Setter = set_26_VideoPlayer_TrimEndPercent;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.IsSeeking":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "IsSeeking", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_27_VideoPlayer_IsSeeking;
                    xamlMember.Setter = set_27_VideoPlayer_IsSeeking;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.VideoPreviewPanel":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "VideoPreviewPanel", "RenderEngine.CleanerPreviewPanel");
                    xamlMember.Getter = get_28_VideoPlayer_VideoPreviewPanel;
                    xamlMember.Setter = set_28_VideoPlayer_VideoPreviewPanel;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.PreviewService":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "PreviewService", "VideoCleaner.Services.StreamingPreviewService");
                    xamlMember.Getter = get_29_VideoPlayer_PreviewService;
                    xamlMember.Setter = set_29_VideoPlayer_PreviewService;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.VideoElementRect":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "VideoElementRect", "Windows.Foundation.Rect");
                    xamlMember.Getter = get_30_VideoPlayer_VideoElementRect;
                    xamlMember.Setter = set_30_VideoPlayer_VideoElementRect;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.LandScapeResolution":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "LandScapeResolution", "RenderEngine.Media.Size");
                    xamlMember.Getter = get_31_VideoPlayer_LandScapeResolution;
                    xamlMember.Setter = set_31_VideoPlayer_LandScapeResolution;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.SquareResolution":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "SquareResolution", "RenderEngine.Media.Size");
                    xamlMember.Getter = get_32_VideoPlayer_SquareResolution;
                    xamlMember.Setter = set_32_VideoPlayer_SquareResolution;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.PortraitResolution":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "PortraitResolution", "RenderEngine.Media.Size");
                    xamlMember.Getter = get_33_VideoPlayer_PortraitResolution;
                    xamlMember.Setter = set_33_VideoPlayer_PortraitResolution;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.ErrorCommand":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "ErrorCommand", "System.Windows.Input.ICommand");
                    xamlMember.Getter = get_34_VideoPlayer_ErrorCommand;
                    xamlMember.Setter = set_34_VideoPlayer_ErrorCommand;
                    break;
                }
                case "VideoCleaner.Controllers.VideoPlayer.SelectedSize":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.VideoPlayer");
                    xamlMember = new XamlMember(this, "SelectedSize", "RenderEngine.Media.Size");
                    xamlMember.Getter = get_35_VideoPlayer_SelectedSize;
                    xamlMember.Setter = set_35_VideoPlayer_SelectedSize;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.EnableTrim":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "EnableTrim", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_36_TrimBar_EnableTrim;
                    xamlMember.Setter = set_36_TrimBar_EnableTrim;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.TrimStartPercent":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "TrimStartPercent", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_37_TrimBar_TrimStartPercent;
                    xamlMember.Setter = set_37_TrimBar_TrimStartPercent;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.TrimEndPercent":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "TrimEndPercent", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_38_TrimBar_TrimEndPercent;
                    xamlMember.Setter = set_38_TrimBar_TrimEndPercent;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.MinTrimPercent":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "MinTrimPercent", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_39_TrimBar_MinTrimPercent;
                    xamlMember.Setter = set_39_TrimBar_MinTrimPercent;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.IsSeeking":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "IsSeeking", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_40_TrimBar_IsSeeking;
                    xamlMember.Setter = set_40_TrimBar_IsSeeking;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.Progress":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "Progress", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_41_TrimBar_Progress;
                    xamlMember.Setter = set_41_TrimBar_Progress;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.MinTrimLengthText":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "MinTrimLengthText", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_42_TrimBar_MinTrimLengthText;
                    xamlMember.Setter = set_42_TrimBar_MinTrimLengthText;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.ProgressWidth":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "ProgressWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_43_TrimBar_ProgressWidth;
                    xamlMember.Setter = set_43_TrimBar_ProgressWidth;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBar.TrimmedWidth":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBar");
                    xamlMember = new XamlMember(this, "TrimmedWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_44_TrimBar_TrimmedWidth;
                    xamlMember.Setter = set_44_TrimBar_TrimmedWidth;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBarButton.Stroke":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBarButton");
                    xamlMember = new XamlMember(this, "Stroke", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_45_TrimBarButton_Stroke;
                    xamlMember.Setter = set_45_TrimBarButton_Stroke;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBarButton.StrokeThickness":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBarButton");
                    xamlMember = new XamlMember(this, "StrokeThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_46_TrimBarButton_StrokeThickness;
                    xamlMember.Setter = set_46_TrimBarButton_StrokeThickness;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBarButton.Fill":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBarButton");
                    xamlMember = new XamlMember(this, "Fill", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_47_TrimBarButton_Fill;
                    xamlMember.Setter = set_47_TrimBarButton_Fill;
                    break;
                }
                case "ZalveNo.Controls.Common.TrimBarButton.IsPressed":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("ZalveNo.Controls.Common.TrimBarButton");
                    xamlMember = new XamlMember(this, "IsPressed", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_48_TrimBarButton_IsPressed;
                    xamlMember.Setter = set_48_TrimBarButton_IsPressed;
                    break;
                }
                case "VideoCleaner.Controllers.DetailSlider.MinValue":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.DetailSlider");
                    xamlMember = new XamlMember(this, "MinValue", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_49_DetailSlider_MinValue;
                    xamlMember.Setter = set_49_DetailSlider_MinValue;
                    break;
                }
                case "VideoCleaner.Controllers.DetailSlider.MaxValue":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.DetailSlider");
                    xamlMember = new XamlMember(this, "MaxValue", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_50_DetailSlider_MaxValue;
                    xamlMember.Setter = set_50_DetailSlider_MaxValue;
                    break;
                }
                case "VideoCleaner.Controllers.DetailSlider.CurrentValue":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.DetailSlider");
                    xamlMember = new XamlMember(this, "CurrentValue", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_51_DetailSlider_CurrentValue;
                    xamlMember.Setter = set_51_DetailSlider_CurrentValue;
                    break;
                }
                case "VideoCleaner.Controllers.DetailSlider.MajorDivisionsCount":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.DetailSlider");
                    xamlMember = new XamlMember(this, "MajorDivisionsCount", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_52_DetailSlider_MajorDivisionsCount;
                    xamlMember.Setter = set_52_DetailSlider_MajorDivisionsCount;
                    break;
                }
                case "VideoCleaner.Controllers.DetailSlider.MinorDivisionsCount":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.DetailSlider");
                    xamlMember = new XamlMember(this, "MinorDivisionsCount", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_53_DetailSlider_MinorDivisionsCount;
                    xamlMember.Setter = set_53_DetailSlider_MinorDivisionsCount;
                    break;
                }
                case "VideoCleaner.Controllers.DetailSlider.ValueFormat":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.DetailSlider");
                    xamlMember = new XamlMember(this, "ValueFormat", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_54_DetailSlider_ValueFormat;
                    xamlMember.Setter = set_54_DetailSlider_ValueFormat;
                    break;
                }
                case "VideoCleaner.Controllers.PopUpList.ListIdentifier":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PopUpList");
                    xamlMember = new XamlMember(this, "ListIdentifier", "String");
                    xamlMember.Getter = get_55_PopUpList_ListIdentifier;
                    xamlMember.Setter = set_55_PopUpList_ListIdentifier;
                    break;
                }
                case "VideoCleaner.Controllers.PopUpList.ItemsSource":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PopUpList");
                    xamlMember = new XamlMember(this, "ItemsSource", "System.Collections.Generic.List`1<VideoCleaner.Models.FilterItem>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_56_PopUpList_ItemsSource;
                    xamlMember.Setter = set_56_PopUpList_ItemsSource;
                    break;
                }
                case "VideoCleaner.Models.FilterItem.Filter":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.FilterItem");
                    xamlMember = new XamlMember(this, "Filter", "RenderEngine.Styles.Services.IFilter");
                    xamlMember.Getter = get_57_FilterItem_Filter;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "VideoCleaner.Models.FilterItem.Thumbnail":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.FilterItem");
                    xamlMember = new XamlMember(this, "Thumbnail", "Windows.UI.Xaml.Media.Imaging.WriteableBitmap");
                    xamlMember.Getter = get_58_FilterItem_Thumbnail;
                    xamlMember.Setter = set_58_FilterItem_Thumbnail;
                    break;
                }
                case "VideoCleaner.Models.FilterItem.Name":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.FilterItem");
                    xamlMember = new XamlMember(this, "Name", "String");
                    xamlMember.Getter = get_59_FilterItem_Name;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "VideoCleaner.Models.FilterItem.ShortName":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.FilterItem");
                    xamlMember = new XamlMember(this, "ShortName", "String");
                    xamlMember.Getter = get_60_FilterItem_ShortName;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "VideoCleaner.Controllers.PopUpList.SelectedItem":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PopUpList");
                    xamlMember = new XamlMember(this, "SelectedItem", "VideoCleaner.Models.FilterItem");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_61_PopUpList_SelectedItem;
                    xamlMember.Setter = set_61_PopUpList_SelectedItem;
                    break;
                }
                case "VideoCleaner.Controllers.ResetList.ItemsSource":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.ResetList");
                    xamlMember = new XamlMember(this, "ItemsSource", "System.Collections.ObjectModel.ObservableCollection`1<VideoCleaner.Models.ResetItem>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_62_ResetList_ItemsSource;
                    xamlMember.Setter = set_62_ResetList_ItemsSource;
                    break;
                }
                case "VideoCleaner.Models.ResetItem.Name":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.ResetItem");
                    xamlMember = new XamlMember(this, "Name", "String");
                    xamlMember.Getter = get_63_ResetItem_Name;
                    xamlMember.Setter = set_63_ResetItem_Name;
                    break;
                }
                case "VideoCleaner.Models.ResetItem.Tag":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.ResetItem");
                    xamlMember = new XamlMember(this, "Tag", "String");
                    xamlMember.Getter = get_64_ResetItem_Tag;
                    xamlMember.Setter = set_64_ResetItem_Tag;
                    break;
                }
                case "VideoCleaner.Models.ResetItem.Header":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.ResetItem");
                    xamlMember = new XamlMember(this, "Header", "String");
                    xamlMember.Getter = get_65_ResetItem_Header;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "VideoCleaner.Controllers.PopUpMusicList.ItemsSourceOrdered":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PopUpMusicList");
                    xamlMember = new XamlMember(this, "ItemsSourceOrdered", "System.Linq.IOrderedEnumerable`1<VideoCleaner.Models.AudioItem>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_66_PopUpMusicList_ItemsSourceOrdered;
                    xamlMember.Setter = set_66_PopUpMusicList_ItemsSourceOrdered;
                    break;
                }
                case "VideoCleaner.Controllers.PopUpMusicList.ListIdentifier":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PopUpMusicList");
                    xamlMember = new XamlMember(this, "ListIdentifier", "String");
                    xamlMember.Getter = get_67_PopUpMusicList_ListIdentifier;
                    xamlMember.Setter = set_67_PopUpMusicList_ListIdentifier;
                    break;
                }
                case "VideoCleaner.Controllers.PopUpMusicList.ItemsSource":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PopUpMusicList");
                    xamlMember = new XamlMember(this, "ItemsSource", "System.Collections.ObjectModel.ObservableCollection`1<VideoCleaner.Models.AudioItem>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_68_PopUpMusicList_ItemsSource;
                    xamlMember.Setter = set_68_PopUpMusicList_ItemsSource;
                    break;
                }
                case "VideoCleaner.Models.AudioItem.StorageFile":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.AudioItem");
                    xamlMember = new XamlMember(this, "StorageFile", "Windows.Storage.StorageFile");
                    xamlMember.Getter = get_69_AudioItem_StorageFile;
                    xamlMember.Setter = set_69_AudioItem_StorageFile;
                    break;
                }
                case "VideoCleaner.Models.AudioItem.Artist":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.AudioItem");
                    xamlMember = new XamlMember(this, "Artist", "String");
                    xamlMember.Getter = get_70_AudioItem_Artist;
                    xamlMember.Setter = set_70_AudioItem_Artist;
                    break;
                }
                case "VideoCleaner.Models.AudioItem.Title":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.AudioItem");
                    xamlMember = new XamlMember(this, "Title", "String");
                    xamlMember.Getter = get_71_AudioItem_Title;
                    xamlMember.Setter = set_71_AudioItem_Title;
                    break;
                }
                case "VideoCleaner.Models.AudioItem.Album":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.AudioItem");
                    xamlMember = new XamlMember(this, "Album", "String");
                    xamlMember.Getter = get_72_AudioItem_Album;
                    xamlMember.Setter = set_72_AudioItem_Album;
                    break;
                }
                case "VideoCleaner.Models.AudioItem.ListName":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.AudioItem");
                    xamlMember = new XamlMember(this, "ListName", "String");
                    xamlMember.Getter = get_73_AudioItem_ListName;
                    xamlMember.Setter = set_73_AudioItem_ListName;
                    break;
                }
                case "VideoCleaner.Models.AudioItem.Duration":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.AudioItem");
                    xamlMember = new XamlMember(this, "Duration", "TimeSpan");
                    xamlMember.Getter = get_74_AudioItem_Duration;
                    xamlMember.Setter = set_74_AudioItem_Duration;
                    break;
                }
                case "VideoCleaner.Models.AudioItem.Id":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Models.AudioItem");
                    xamlMember = new XamlMember(this, "Id", "Double");
                    xamlMember.Getter = get_75_AudioItem_Id;
                    xamlMember.Setter = set_75_AudioItem_Id;
                    break;
                }
                case "VideoCleaner.Controllers.PopUpMusicList.SelectedItem":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.PopUpMusicList");
                    xamlMember = new XamlMember(this, "SelectedItem", "VideoCleaner.Models.AudioItem");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_76_PopUpMusicList_SelectedItem;
                    xamlMember.Setter = set_76_PopUpMusicList_SelectedItem;
                    break;
                }
                case "VideoCleaner.Controllers.MusicListItem.IsPlaying":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.MusicListItem");
                    xamlMember = new XamlMember(this, "IsPlaying", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_77_MusicListItem_IsPlaying;
                    xamlMember.Setter = set_77_MusicListItem_IsPlaying;
                    break;
                }
                case "VideoCleaner.Controllers.MusicListItem.MusicPlayer":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.MusicListItem");
                    xamlMember = new XamlMember(this, "MusicPlayer", "Windows.UI.Xaml.Controls.MediaElement");
                    xamlMember.Getter = get_78_MusicListItem_MusicPlayer;
                    xamlMember.Setter = set_78_MusicListItem_MusicPlayer;
                    break;
                }
                case "VideoCleaner.Controllers.ErrorDialog.Header":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.ErrorDialog");
                    xamlMember = new XamlMember(this, "Header", "String");
                    xamlMember.Getter = get_79_ErrorDialog_Header;
                    xamlMember.Setter = set_79_ErrorDialog_Header;
                    break;
                }
                case "VideoCleaner.Controllers.ErrorDialog.Message":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.ErrorDialog");
                    xamlMember = new XamlMember(this, "Message", "String");
                    xamlMember.Getter = get_80_ErrorDialog_Message;
                    xamlMember.Setter = set_80_ErrorDialog_Message;
                    break;
                }
                case "VideoCleaner.Controllers.ActionDialog.Header":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.ActionDialog");
                    xamlMember = new XamlMember(this, "Header", "String");
                    xamlMember.Getter = get_81_ActionDialog_Header;
                    xamlMember.Setter = set_81_ActionDialog_Header;
                    break;
                }
                case "VideoCleaner.Controllers.ActionDialog.Message":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Controllers.ActionDialog");
                    xamlMember = new XamlMember(this, "Message", "String");
                    xamlMember.Getter = get_82_ActionDialog_Message;
                    xamlMember.Setter = set_82_ActionDialog_Message;
                    break;
                }
                case "Microsoft.Xaml.Interactivity.Interaction.Behaviors":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Microsoft.Xaml.Interactivity.Interaction");
                    xamlMember = new XamlMember(this, "Behaviors", "Microsoft.Xaml.Interactivity.BehaviorCollection");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.DependencyObject");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_83_Interaction_Behaviors;
                    xamlMember.Setter = set_83_Interaction_Behaviors;
                    break;
                }
                case "VideoCleaner.Utils.AdjustToWindowSizeBehavior.Offset":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToWindowSizeBehavior");
                    xamlMember = new XamlMember(this, "Offset", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_84_AdjustToWindowSizeBehavior_Offset;
                    xamlMember.Setter = set_84_AdjustToWindowSizeBehavior_Offset;
                    break;
                }
                case "VideoCleaner.Utils.AdjustToWindowSizeBehavior.DesiredItemWidth":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToWindowSizeBehavior");
                    xamlMember = new XamlMember(this, "DesiredItemWidth", "Double");
                    xamlMember.Getter = get_85_AdjustToWindowSizeBehavior_DesiredItemWidth;
                    xamlMember.Setter = set_85_AdjustToWindowSizeBehavior_DesiredItemWidth;
                    break;
                }
                case "VideoCleaner.Utils.AdjustToWindowSizeBehavior.AssociatedObject":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToWindowSizeBehavior");
                    xamlMember = new XamlMember(this, "AssociatedObject", "Windows.UI.Xaml.DependencyObject");
                    xamlMember.Getter = get_86_AdjustToWindowSizeBehavior_AssociatedObject;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "VideoCleaner.Utils.DialogButtonTextBehavior.AssociatedObject":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.DialogButtonTextBehavior");
                    xamlMember = new XamlMember(this, "AssociatedObject", "Windows.UI.Xaml.DependencyObject");
                    xamlMember.Getter = get_87_DialogButtonTextBehavior_AssociatedObject;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "Caliburn.Micro.Action.TargetWithoutContext":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Caliburn.Micro.Action");
                    xamlMember = new XamlMember(this, "TargetWithoutContext", "Object");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.DependencyObject");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_88_Action_TargetWithoutContext;
                    xamlMember.Setter = set_88_Action_TargetWithoutContext;
                    break;
                }
                case "Caliburn.Micro.Action.Target":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Caliburn.Micro.Action");
                    xamlMember = new XamlMember(this, "Target", "Object");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.DependencyObject");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_89_Action_Target;
                    xamlMember.Setter = set_89_Action_Target;
                    break;
                }
                case "Caliburn.Micro.Message.Attach":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Caliburn.Micro.Message");
                    xamlMember = new XamlMember(this, "Attach", "String");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.DependencyObject");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_90_Message_Attach;
                    xamlMember.Setter = set_90_Message_Attach;
                    break;
                }
                case "Caliburn.Micro.Message.Handler":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("Caliburn.Micro.Message");
                    xamlMember = new XamlMember(this, "Handler", "Object");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.DependencyObject");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_91_Message_Handler;
                    xamlMember.Setter = set_91_Message_Handler;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.EffectsEnabled":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "EffectsEnabled", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_92_CleanerPreviewPanel_EffectsEnabled;
                    xamlMember.Setter = set_92_CleanerPreviewPanel_EffectsEnabled;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Mute":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Mute", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_93_CleanerPreviewPanel_Mute;
                    xamlMember.Setter = set_93_CleanerPreviewPanel_Mute;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.AudioTrackInPoint":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "AudioTrackInPoint", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_94_CleanerPreviewPanel_AudioTrackInPoint;
                    xamlMember.Setter = set_94_CleanerPreviewPanel_AudioTrackInPoint;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.AudioTrackLoop":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "AudioTrackLoop", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_95_CleanerPreviewPanel_AudioTrackLoop;
                    xamlMember.Setter = set_95_CleanerPreviewPanel_AudioTrackLoop;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.AudioTrackVolume":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "AudioTrackVolume", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_96_CleanerPreviewPanel_AudioTrackVolume;
                    xamlMember.Setter = set_96_CleanerPreviewPanel_AudioTrackVolume;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Volume":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Volume", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_97_CleanerPreviewPanel_Volume;
                    xamlMember.Setter = set_97_CleanerPreviewPanel_Volume;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Resolution":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Resolution", "RenderEngine.Media.Size");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_98_CleanerPreviewPanel_Resolution;
                    xamlMember.Setter = set_98_CleanerPreviewPanel_Resolution;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Scale":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Scale", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_99_CleanerPreviewPanel_Scale;
                    xamlMember.Setter = set_99_CleanerPreviewPanel_Scale;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.TranslationY":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "TranslationY", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_100_CleanerPreviewPanel_TranslationY;
                    xamlMember.Setter = set_100_CleanerPreviewPanel_TranslationY;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.TranslationX":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "TranslationX", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_101_CleanerPreviewPanel_TranslationX;
                    xamlMember.Setter = set_101_CleanerPreviewPanel_TranslationX;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.MirrorVertical":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "MirrorVertical", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_102_CleanerPreviewPanel_MirrorVertical;
                    xamlMember.Setter = set_102_CleanerPreviewPanel_MirrorVertical;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.MirrorHorizontal":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "MirrorHorizontal", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_103_CleanerPreviewPanel_MirrorHorizontal;
                    xamlMember.Setter = set_103_CleanerPreviewPanel_MirrorHorizontal;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Rotation":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Rotation", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_104_CleanerPreviewPanel_Rotation;
                    xamlMember.Setter = set_104_CleanerPreviewPanel_Rotation;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.PaddingColor":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "PaddingColor", "Windows.UI.Color");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_105_CleanerPreviewPanel_PaddingColor;
                    xamlMember.Setter = set_105_CleanerPreviewPanel_PaddingColor;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Saturation":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Saturation", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_106_CleanerPreviewPanel_Saturation;
                    xamlMember.Setter = set_106_CleanerPreviewPanel_Saturation;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Contrast":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Contrast", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_107_CleanerPreviewPanel_Contrast;
                    xamlMember.Setter = set_107_CleanerPreviewPanel_Contrast;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Exposure":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Exposure", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_108_CleanerPreviewPanel_Exposure;
                    xamlMember.Setter = set_108_CleanerPreviewPanel_Exposure;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Speed":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Speed", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_109_CleanerPreviewPanel_Speed;
                    xamlMember.Setter = set_109_CleanerPreviewPanel_Speed;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.SpeedAdjustedVideoOutPoint":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "SpeedAdjustedVideoOutPoint", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_110_CleanerPreviewPanel_SpeedAdjustedVideoOutPoint;
                    xamlMember.Setter = set_110_CleanerPreviewPanel_SpeedAdjustedVideoOutPoint;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.SpeedAdjustedVideoInPoint":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "SpeedAdjustedVideoInPoint", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_111_CleanerPreviewPanel_SpeedAdjustedVideoInPoint;
                    xamlMember.Setter = set_111_CleanerPreviewPanel_SpeedAdjustedVideoInPoint;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.VideoOutPoint":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "VideoOutPoint", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_112_CleanerPreviewPanel_VideoOutPoint;
                    xamlMember.Setter = set_112_CleanerPreviewPanel_VideoOutPoint;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.VideoInPoint":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "VideoInPoint", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_113_CleanerPreviewPanel_VideoInPoint;
                    xamlMember.Setter = set_113_CleanerPreviewPanel_VideoInPoint;
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.IsPaused":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "IsPaused", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_114_CleanerPreviewPanel_IsPaused;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.CurrentState":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "CurrentState", "Windows.UI.Xaml.Media.MediaElementState");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_115_CleanerPreviewPanel_CurrentState;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.VideoDuration":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "VideoDuration", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_116_CleanerPreviewPanel_VideoDuration;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "RenderEngine.CleanerPreviewPanel.Position":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("RenderEngine.CleanerPreviewPanel");
                    xamlMember = new XamlMember(this, "Position", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_117_CleanerPreviewPanel_Position;
                    xamlMember.SetIsReadOnly();
                    break;
                }
                case "VideoCleaner.Utils.AdjustToContainerSizeBehavior.DesiredColumns":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToContainerSizeBehavior");
                    xamlMember = new XamlMember(this, "DesiredColumns", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_118_AdjustToContainerSizeBehavior_DesiredColumns;
                    xamlMember.Setter = set_118_AdjustToContainerSizeBehavior_DesiredColumns;
                    break;
                }
                case "VideoCleaner.Utils.AdjustToContainerSizeBehavior.ColumnMargin":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToContainerSizeBehavior");
                    xamlMember = new XamlMember(this, "ColumnMargin", "Windows.UI.Xaml.Thickness");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_119_AdjustToContainerSizeBehavior_ColumnMargin;
                    xamlMember.Setter = set_119_AdjustToContainerSizeBehavior_ColumnMargin;
                    break;
                }
                case "VideoCleaner.Utils.AdjustToContainerSizeBehavior.Container":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToContainerSizeBehavior");
                    xamlMember = new XamlMember(this, "Container", "Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_120_AdjustToContainerSizeBehavior_Container;
                    xamlMember.Setter = set_120_AdjustToContainerSizeBehavior_Container;
                    break;
                }
                case "VideoCleaner.Utils.AdjustToContainerSizeBehavior.PreserveRatio":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToContainerSizeBehavior");
                    xamlMember = new XamlMember(this, "PreserveRatio", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_121_AdjustToContainerSizeBehavior_PreserveRatio;
                    xamlMember.Setter = set_121_AdjustToContainerSizeBehavior_PreserveRatio;
                    break;
                }
                case "VideoCleaner.Utils.AdjustToContainerSizeBehavior.AssociatedObject":
                {
                    var _xut = (XamlUserType)(object)GetXamlTypeByName("VideoCleaner.Utils.AdjustToContainerSizeBehavior");
                    xamlMember = new XamlMember(this, "AssociatedObject", "Windows.UI.Xaml.DependencyObject");
                    xamlMember.Getter = get_122_AdjustToContainerSizeBehavior_AssociatedObject;
                    xamlMember.SetIsReadOnly();
                    break;
                }
            }

            return xamlMember;
        }
    }
}

#pragma warning restore 1591
