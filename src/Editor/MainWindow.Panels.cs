#pragma warning disable 1591

namespace Editor {
	
	using System;
	using System.Collections.Generic;
	using System.Linq;
	
	
	public sealed partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {

		private void ShiftSelectedItem(object x, System.Windows.RoutedEventArgs y)
		{
			isRefreshing = true;
			int i = ActiveList.SelectedIndex;
			if (i < (ActiveList.Items.Count - 1))
			{
				var temp = (System.Windows.Controls.ListBoxItem) ActiveList.SelectedItem;
				ActiveList.Items.RemoveAt(i);
				while (true) 
				{
					if (i == ActiveList.Items.Count)
					{
						break;
					}
					var el = (System.Windows.Controls.ListBoxItem) ActiveList.Items[i++];
					if (el.IsEnabled)
					{
						if (ThemeManager.GetDisplayName(el.Content.ToString()) != StringResolver.LookupString(1204578099))
						{
							break;
						}
					}
				}
				ActiveList.Items.Insert(i, temp);
				ActiveList.SelectedIndex = i;
			}
			isRefreshing = false;
		}
		
		private void ResetSelection(object x, System.Windows.RoutedEventArgs y)
		{
			this.SaveAsNewPreset(false, string.Empty, 0);
		}
		
		private void OnCanvasPress(object x, System.Windows.Input.MouseButtonEventArgs y) 
		{
			if (BoothScreens.FirstCanvasActive) {
				this.BeginDrag(FirstLabel, FirstCanvas, y);
			}else {
				this.BeginDrag(SecondLabel, GridCanvas, y);
			}
		}

		private void OnCanvasMove(object x, System.Windows.Input.MouseEventArgs y) 
		{
			if (BoothScreens.FirstCanvasActive) {
				this.ContinueDrag(FirstCanvas, y);
				ElementExtensions.SetPosition(GridCanvas, ElementExtensions.GetLeft(FirstCanvas), ElementExtensions.GetTop(FirstCanvas));
			}else {
				this.ContinueDrag(GridCanvas, y);
				ElementExtensions.SetPosition(FirstCanvas, ElementExtensions.GetLeft(GridCanvas), ElementExtensions.GetTop(GridCanvas));
			}
		}
		
		private void OnSecondPress(object x, System.Windows.Input.MouseButtonEventArgs y)
		{
			this.BeginDrag(ThirdLabel, BottomPanel, y);
		}
		
		private void OnSecondMove(object x, System.Windows.Input.MouseEventArgs y)
		{
			this.ContinueDrag(BottomPanel, y);
		}
		
		private void OnThirdRelease(object x, System.Windows.Input.MouseButtonEventArgs y) 
		{
			this.EndDrag(y);
			BoothScreens.BottomPanelPosition.X = savedLeft;
			BoothScreens.BottomPanelPosition.Y = savedTop;
		}
		
		private void OpenHelpPage(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.ShowHelpTopic(9003);
		}
		
		private void ClearOverlay(object x, System.Windows.RoutedEventArgs y) 
		{
			LockCheck.IsChecked = false;
			ElementExtensions.Hide(BottomPanel);
		}
		
		private void ToggleOverlay(object x, System.Windows.RoutedEventArgs y)
		{
			if (LockCheck.IsChecked.Value) 
			{
				ElementVisibility.Refresh(BottomPanel);
			}else {
				ElementExtensions.Hide(BottomPanel);
			}
		}
		
		private void OnFourthRelease(object x, System.Windows.Input.MouseButtonEventArgs y)
		{
			this.EndDrag(y);
			BoothScreens.GridPosition.X = savedLeft;
			BoothScreens.GridPosition.Y = savedTop;
		}
		
		private void ApplyDefaultLayout(object x, System.Windows.RoutedEventArgs y)
		{
			this.RefreshHandleVisibility();
			this.LoadSelection(1, true);
		}

		private void CreateNewLayer(object x, System.Windows.RoutedEventArgs y)
		{
			if (BoothScreens.IsLicensedFor(2, true, true))
			{
				BoothScreens.IsAddingElement = true;
				this.AddButton(CommandId.None, (Diagram.GetWidth() - 170) / 2, (Diagram.GetHeight() - 40) / 2, 340, 80).Activate();
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
			}
		}
		
		private void SetPanelTwoOff(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(2, false);
		}
		
		private void SetPanelTwoOn(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(2, true);
		}
		
		private void SetPanelThreeOff(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(3, false);
		}
		
		private void SetPanelThreeOn(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(3, true);
		}
		
		private void SetPanelFourOff(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(4, false);
		}
		
		private void SetPanelFourOn(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(4, true);
		}
		
		private void SetPanelFiveOff(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(5, false);
		}
		
		private void EnableHints(object x, System.Windows.RoutedEventArgs y)
		{
			if (this.ConfirmOption(HintCheck, 2))
			{
				BoothScreens.ShowHints = true;
			}
		}
		
		private void ClearHintFlag(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.ShowHints = false;
		}
		
		private void EnableGrid(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.ShowGrid = true;
		}
		
		private void DisableGrid(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.ShowGrid = false;
		}
		
		private void DisableSnap(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.SnapToGrid = false;
		}
		
		private void DisableLabels(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.ShowLabels = false;
		}
		
		private void EnableLabels(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.ShowLabels = true;
		}
		
		private void EnableSnap(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.SnapToGrid = true;
		}

		private void InsertSequence(object x, System.Windows.RoutedEventArgs y)
		{
			int i = 0x60;
			if (BoothScreens.PrintQuality == 1) {
				i = 150;
			}else if (BoothScreens.PrintQuality == 2) {
				i = 200;
			}
			this.ExportPage(StringResolver.LookupString(1204576325), BoothScreens.PrinterName, i, false);
			new PrintJob(BoothScreens.PrinterName, 1, !EmailCheck.IsChecked.Value, PhoneCheck.IsChecked.Value, Diagram.GetCaption());
		}

		private void ApplyFillSettings(object x, System.Windows.RoutedEventArgs y)
		{
			if (BoothScreens.IsLicensedFor(2, true, true))
			{
				BoothScreens.IsAddingElement = true;
				IndicatorShape timeline = (IndicatorShape)(object)this.CreateElement(LayoutMode.Drawing, true);
				timeline.SetPlacement(20, 20, 100, 100, 1, 0);
				ElementExtensions.DimAndDisable(SelectButton);
				ElementExtensions.DimAndDisable(ApplyButton);
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
			}
		}
		
		private void SetPanelFiveOn(object x, System.Windows.RoutedEventArgs y)
		{
			LoadSelection(5, true);
		}

		private void OpenSizedDialog(object x, System.Windows.RoutedEventArgs y)
		{
			if (BoothScreens.IsLicensedFor(3, true, true))
			{
				BoothScreens.IsAddingElement = true;
				var panel = this.AddImage(CommandId.None, (Diagram.GetWidth() - 800) / 2, (Diagram.GetHeight() - 600) / 2, 800, 600);
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
				panel.NavigateToLocalPage();
				if (ViewMode == 4) {
					ElementExtensions.DimAndDisable(FillButton);
					ElementExtensions.DimAndDisable(RotateButton);
					ElementExtensions.DimAndDisable(OutlineButton);
					ElementExtensions.DimAndDisable(MirrorButton);
				}
			}
		}
		
		private void ShowPropertiesDialog(object x, System.Windows.RoutedEventArgs y) 
		{
			if (BoothScreens.IsLicensedFor(3, true, true)) 
			{
				BoothScreens.IsAddingElement = true;
				this.AddDialogButton(CommandId.None, BoothScreens.ButtonFont, BoothScreens.ButtonText, MediaKind.Nothing, Diagram.GetWidth() / 2 - 40, Diagram.GetHeight() / 2 - 40, BoothScreens.GetUnitWidth(), BoothScreens.GetUnitWidth());
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
				if (MaxItems == 50) {
					ElementExtensions.DimAndDisable(GroupButton);
					ElementExtensions.DimAndDisable(FlipButton);
				}
			}
		}
		
		private void ImportFromFile(object x, System.Windows.RoutedEventArgs y) 
		{
			if (BoothScreens.IsLicensedFor(3, true, true)) 
			{
				string str = BoothScreens.TemplatesFolder + ThemeManager.GetLocalizedString(20067);
				ImagePickerWindow arb = new ImagePickerWindow(str, false, str, true, true, false, true, true, true, false, true, false, false, 0);
				if (arb.IsAccepted) 
				{
					BoothScreens.IsAddingElement = true;
					string[] array = System.IO.File.ReadAllLines(arb.SelectedPaths[0] + StringResolver.LookupString(1204576661));
					var bg = this.AddImage(CommandId.None, (Diagram.GetWidth() - 800) / 2, (Diagram.GetHeight() - 600) / 2, 800, 600);
					bg.ApplyClip(true);
					bg.NavigateTo(array[0]);
					if (array.Length > 2) 
					{
						bg.SetWidth(System.Convert.ToInt32(array[1]));
						bg.SetHeight(System.Convert.ToInt32(array[2]));
						bg.Left = (Diagram.GetWidth() - bg.GetWidth()) / 2;
						bg.Top = (Diagram.GetHeight() - bg.GetHeight()) / 2;
					}
					BoothScreens.IsAddingElement = false;
					AdvanceHistory();
					NavigateTo(Category);
					if (ViewMode == 4) {
						ElementExtensions.DimAndDisable(FillButton);
						ElementExtensions.DimAndDisable(RotateButton);
						ElementExtensions.DimAndDisable(OutlineButton);
						ElementExtensions.DimAndDisable(MirrorButton);
					}
				}
			}
		}
		
		private void ShowSmallDialog(object x, System.Windows.RoutedEventArgs y) 
		{
			if (BoothScreens.IsLicensedFor(3, true, true)) 
			{
				BoothScreens.IsAddingElement = true;
				this.AddFrame(CommandId.None, Diagram.GetWidth() / 2 - 20, Diagram.GetHeight() / 2 - 50, 40, 200, true);
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
			}
		}

		private void RenameCurrent(object x, System.Windows.Input.MouseButtonEventArgs y)
		{
			if (Diagram.IsLocked)
			{
				string lower = Category.ToLower();
				string text = Category;
				if (BoothScreens.ShowInputDialog(ThemeManager.GetLocalizedString(864), ThemeManager.GetLocalizedString(865), 15, ref text, true, false) == System.Windows.Forms.DialogResult.OK && ValidateName(text))
				{
					string[] files = System.IO.Directory.GetFiles(BoothScreens.EventFolder, lower + StringResolver.LookupString(1204580737), System.IO.SearchOption.TopDirectoryOnly);
					for (int i = 0; i < files.Count<string>(); i++)
					{
						files[i] = files[i].ToLower();
						string newValue = files[i].Replace(lower, text);
						System.IO.File.Move(files[i], newValue);
					}
					Category = text;
					((System.Windows.Controls.ListBoxItem)ActiveList.SelectedItem).Content = text;
					List<string> list = null;
					if (ActiveTarget == 1)
					{
						list = BoothScreens.FirstTitles;
					}
					else if (ActiveTarget == 2)
					{
						list = BoothScreens.SecondTitles;
					}
					else if (ActiveTarget == 3)
					{
						list = BoothScreens.ThirdTitles;
					}
					else if (ActiveTarget == 4)
					{
						list = BoothScreens.FourthTitles;
					}
					for (int j = 0; j < list.Count<string>(); j++)
					{
						if (list[j] == lower)
						{
							list[j] = text;
							return;
						}
					}
				}
			}
		}

		private void ShowMediumDialog(object x, System.Windows.RoutedEventArgs y)
		{
			if (BoothScreens.IsLicensedFor(3, true, true))
			{
				BoothScreens.IsAddingElement = true;
				this.AddLabelElement((Diagram.GetWidth() - 500) / 2, (Diagram.GetHeight() - 400) / 2, 500, 400, false);
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
			}
		}
		
		private void OnPageChanged(object x, System.Windows.RoutedPropertyChangedEventArgs<object> y) 
		{
			if (y.NewValue != null) 
			{
				this.RefreshHandleVisibility();
				RecordNavigator.CurrentIndex = System.Convert.ToInt32(y.NewValue) - 1;
				RecordNavigator.LoadCurrent();
				NavigateTo(Category);
				if (Category == StringResolver.LookupString(1204576433))
				{
					PageLabel.Content = ThemeManager.GetLocalizedString(711);
				}else {
					PageLabel.Content = ThemeManager.GetLocalizedString(719);
				}
				PageLabel.Content = PageLabel.Content?.ToString() + StringResolver.LookupString(1204580748) + RecordNavigator.CurrentId;
			}
		}
		
		private void CutSelection(object x, System.Windows.RoutedEventArgs y)
		{
			SaveProject();
			this.OnRemoveClick(null, null);
		}
		
		private void AddLeftPanel(object x, System.Windows.RoutedEventArgs y) 
		{
			if (BoothScreens.IsLicensedFor(3, true, true)) 
			{
				BoothScreens.IsAddingElement = true;
				this.AddLineElement(50, 50, 200, 600);
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
			}
		}

		private void AddRightPanel(object x, System.Windows.RoutedEventArgs y)
		{
			if (BoothScreens.IsLicensedFor(3, true, true))
			{
				BoothScreens.IsAddingElement = true;
				this.AddArrowElement(50, 50, 200, 600);
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
			}
		}
		
		private void CopySelection(object x, System.Windows.RoutedEventArgs y)
		{
			SaveProject();
		}
		
		private void PasteSelection(object x, System.Windows.RoutedEventArgs y)
		{
			ReloadSaved();
		}
		
		private void LoadDefaults(object x, System.Windows.RoutedEventArgs y)
		{
			this.OpenFile(ThemeManager.GetLocalizedString(813), false);
			if (!Dialogs2.Cancelled)
			{
				this.RunSteps(-1, true);
			}
		}

		private void LoadLevel(object x, System.Windows.RoutedEventArgs y)
		{
			if (Category == StringResolver.LookupString(1204576325))
			{
				OptionsDialog dialog = new OptionsDialog(Diagram.GetWidth(), Diagram.GetHeight());
				dialog.ShowDialog();
				if (OptionsDialog.Accepted)
				{
					bool flag = false;
					Board.Selection.Clear();
					Board.SelectionLocked = false;
					BoothScreens.UpdateVideoLength();
					for (int i = 0; i < ItemCount; i++)
					{
						if (Elements[i].StartTime > BoothScreens.VideoLength + 1)
						{
							Board.Selection.Add(Elements[i]);
							flag = true;
						}
					}
					if (flag)
					{
						this.OnRemoveClick(null, null);
					}
					this.OnActionSelected(1);
				}
			}else {
				ImagePickerWindow arb = new ImagePickerWindow(BoothScreens.ButtonStyleFolder, true, BoothScreens.LastButtonStyleFolder, true, true, true, true, true, false, false, true, true, false, 0);
				if (arb.IsAccepted) {
					if (!BoothScreens.FixedFolders) {
						BoothScreens.LastButtonStyleFolder = arb.CurrentPath;
					}
					string[] array = arb.SelectedPaths[0].Split(new char[] { '#' });
					BoothScreens.ButtonStylePath = arb.SelectedPaths[0];
					BoothScreens.ButtonColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(array[1]);
					BoothScreens.ButtonFont = BoothScreens.ResolveFontName(array[2]);
					BoothScreens.ButtonText = array[3];
					this.RunSteps(0, true);
				}
			}
		}
		
		private void InsertCenterShape(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.IsAddingElement = true;
			this.AddToolElement((Diagram.GetWidth() - VirtualKeyboard.KeyboardWidth()) / 2, Diagram.GetHeight() - VirtualKeyboard.KeyboardHeight() - 150, 1, false);
			BoothScreens.IsAddingElement = false;
			AdvanceHistory();
			NavigateTo(Category);
			ElementExtensions.DimAndDisable(StretchButton);
			ElementExtensions.DimAndDisable(MoveButton);
		}
		
		private void InsertSmallShape(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.IsAddingElement = true;
			this.AddPanelElement((Diagram.GetWidth() - 208) / 2, (Diagram.GetHeight() - 276) / 2, 1, false);
			BoothScreens.IsAddingElement = false;
			AdvanceHistory();
			NavigateTo(Category);
			ElementExtensions.DimAndDisable(AlignButton);
			ElementExtensions.DimAndDisable(ScaleButton);
		}
		
		private void SaveAsNew(object x, System.Windows.RoutedEventArgs y)
		{
			string newValue = BuildPath();
			int imsttype = 2;
			if (Category == StringResolver.LookupString(1204576325))
			{
				imsttype = 1;
			}
			ImagePickerWindow arb = new ImagePickerWindow(newValue, false, newValue, true, false, false, true, true, true, false, false, false, false, imsttype);
			if (arb.IsAccepted) 
			{
				lastName = System.IO.Path.GetFileNameWithoutExtension(arb.SelectedPaths[0]);
				this.VerifyRatio(arb.SelectedPaths[0], imsttype, false, 0, 0);
				AdvanceHistory();
			}
		}
		
		private void ShowFullDialog(object x, System.Windows.RoutedEventArgs y)
		{
			if (BoothScreens.IsLicensedFor(3, true, true))
			{
				BoothScreens.IsAddingElement = true;
				DrawableElement ekc = this.CreateElement(LayoutMode.Playlist, false);
				ekc.SetPlacement((Diagram.GetWidth() - 800) / 2, (Diagram.GetHeight() - 600) / 2, 800, 600, 1, 0);
				ekc.SetPadding(4);
				BoothScreens.IsAddingElement = false;
				AdvanceHistory();
				NavigateTo(Category);
			}
		}
		
		private void ExportLevel(object x, System.Windows.RoutedEventArgs y)
		{
			string newValue = BuildPath();
			string text = ThemeManager.GetLocalizedString(724);
			if (Category == StringResolver.LookupString(1204576325))
			{
				text = ThemeManager.GetLocalizedString(725);
			}
			text = BoothScreens.ShowSaveFileDialog(newValue, lastName, text + StringResolver.LookupString(1204580759));
			if (text != string.Empty)
			{
				if (text.ToLower().Contains(newValue.ToLower()))
				{
					System.IO.File.WriteAllText(text, SerializeLayout(false));
					text = BoothScreens.TakeLeft(text, text.Length - 4);
					this.CaptureSnapshot(text + StringResolver.LookupString(1204564247), 24);
					if (Category == StringResolver.LookupString(1204576325))
					{
						System.IO.File.WriteAllText(text + StringResolver.LookupString(1204580836), string.Concat(new string[]
						{
							Diagram.GetPageWidth().ToString(),
							StringResolver.LookupString(1204576744),
							Diagram.GetPageHeight().ToString(),
							StringResolver.LookupString(1204576744),
							BoothScreens.VideoLength.ToString(),
							StringResolver.LookupString(1204576744),
							Diagram.GetPortrait().ToString()
						}));
					}else {
						System.IO.File.WriteAllText(text + StringResolver.LookupString(1204580836), Diagram.GetWidth().ToString() + StringResolver.LookupString(1204576744) + Diagram.GetHeight().ToString());
					}
				}else {
					this.OpenFile(ThemeManager.GetLocalizedString(720), false);
				}
			}
		}
		
		private void OnPreviewKeyDown(object x, System.Windows.Input.KeyEventArgs e)
		{
			int num = 0;
			int num2 = 0;
			if (BoothScreens.IsDialogOpen || BoothScreens.PreviewEnabled)
			{
				return;
			}
			if (BoothScreens.IsEditorMode)
			{
				if (e.KeyboardDevice.Modifiers == System.Windows.Input.ModifierKeys.Control)
				{
					if (e.Key == System.Windows.Input.Key.Z)
					{
						if (ElementExtensions.IsHitTestable(PrevButton))
						{
							this.BtnSlider_Left_Click(null, null);
						}
					}else if (e.Key == System.Windows.Input.Key.Y)
					{
						if (ElementExtensions.IsHitTestable(NextButton))
						{
							this.BtnSlider_Right_Click(null, null);
						}
					}else if (e.Key == System.Windows.Input.Key.Left)
					{
						num = -10;
					}else if (e.Key == System.Windows.Input.Key.Right)
					{
						num = 10;
					}else if (e.Key == System.Windows.Input.Key.Up)
					{
						num2 = -10;
					}else if (e.Key == System.Windows.Input.Key.Down)
					{
						num2 = 10;
					}
				}else if (e.Key == System.Windows.Input.Key.Left)
				{
					num = -1;
				}else if (e.Key == System.Windows.Input.Key.Right)
				{
					num = 1;
				}else if (e.Key == System.Windows.Input.Key.Up)
				{
					num2 = -1;
				}else if (e.Key == System.Windows.Input.Key.Down)
				{
					num2 = 1;
				}
				if ((num != 0) || (num2 != 0))
				{
					if (!Board.SelectionLocked)
					{
						hasPendingChange = true;
						Board.MoveSelection(num, num2, false);
						this.PositionHandles();
						e.Handled = true;
					}
				}
			}
		}

		private void EnablePreview(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.PreviewEnabled = true;
		}

		private void DisablePreview(object x, System.Windows.RoutedEventArgs y)
		{
			BoothScreens.PreviewEnabled = false;
		}
		
		private void ApplyPreview(object x, System.Windows.RoutedEventArgs y)
		{
			this.ReloadState(true);
		}
		
		private void OnSecondKeyDown(object x, System.Windows.Input.KeyEventArgs e)
		{
			if (BoothScreens.IsEditorMode)
			{
				if (BoothScreens.PreviewEnabled)
				{
					if (e.Key == System.Windows.Input.Key.F5)
					{
						this.ReloadState(true);
					}
				}
				else if (!BoothScreens.IsDialogOpen)
				{
					if (e.KeyboardDevice.Modifiers == System.Windows.Input.ModifierKeys.Control)
					{
						if (e.Key == System.Windows.Input.Key.X)
						{
							this.CutSelection(null, null);
						}else if (e.Key == System.Windows.Input.Key.C)
						{
							this.SaveProject();
						}else if (e.Key == System.Windows.Input.Key.V)
						{
							this.ReloadSaved();
						}
					}else if (e.Key == System.Windows.Input.Key.Delete)
					{
						if (ElementExtensions.IsHitTestable(DeleteButton))
						{
							this.OnRemoveClick(null, null);
						}
					}else if (e.Key == System.Windows.Input.Key.F1)
					{
						BoothScreens.ShowHelpTopic(9005);
					}else if (e.Key == System.Windows.Input.Key.F4)
					{
						this.PopupCheck.IsChecked = !this.PopupCheck.IsChecked;
					}
					if (hasPendingChange)
					{
						AdvanceHistory();
					}
					hasPendingChange = false;
				}
			}
			else
			{
				this.HandleKey(e.Key.ToString());
			}
		}

        private void ClearSecondCanvas(object x, System.Windows.RoutedEventArgs y)
        {
            this.ClearCheck.IsChecked = new bool?(false);
            ElementExtensions.Hide(this.GridCanvas);
        }

        private void ClearFirstCanvas(object x, System.Windows.RoutedEventArgs y)
        {
            this.ClearCheck.IsChecked = new bool?(false);
            ElementExtensions.Hide(this.FirstCanvas);
        }

        private void SetEditMode(object x, System.Windows.RoutedEventArgs y)
        {
            this.CloseWindow(true);
        }

        private void OpenSettings(object x, System.Windows.RoutedEventArgs y)
        {
            BoothScreens.ShowHelpTopic(9005);
        }

        private void OpenAbout(object x, System.Windows.RoutedEventArgs y)
        {
            BoothScreens.ShowHelpTopic(9006);
        }

        private void MoveBoardBack(object x, System.Windows.RoutedEventArgs y)
        {
            Board.MoveBack();
        }

        private void MoveBoardForward(object x, System.Windows.RoutedEventArgs y)
        {
            Board.MoveForward();
        }

        private void StartRefreshTimer(DrawableElement element)
		{
			ExitTimer.Start();
			element.Refresh();
			IsLookupPending = false;
		}
	}
}

#pragma warning restore 1591
