using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Path = System.IO.Path;
namespace Editor
{
	public sealed partial class MainWindow : Window, IComponentConnector
	{
		private void SaveImage(string imagePath, bool fromCamera)
		{
			if (fromCamera)
			{
				if (CaptureSettings.IsRecording)
				{
					File.Copy(imagePath, DestinationPath, true);
				}
				else
				{
					int width = DisplayTarget.Extra.SecondaryMaxWidth;
					int height = DisplayTarget.Extra.SecondaryMaxHeight;
					bool hasSecondarySize = DisplayTarget.Extra.TryGetSecondarySize(ref width, ref height);
					BoothScreens.ResizeAndSaveImage(imagePath, imagePath, DisplayTarget.Extra.SecondaryMaxWidth, DisplayTarget.Extra.SecondaryMaxHeight, hasSecondarySize, width, height, DisplayTarget.Extra.Grouping, DisplayTarget.Extra.IsLocked, DisplayTarget.Extra.IsMuted, ImageFormat.Jpeg, CaptureSettings.StepDelay);
					if (DisplayTarget.Extra.Grouping != 0)
					{
						BoothScreens.SwapInts(ref width, ref height);
					}
					if (DisplayTarget.Extra.IsLoaded)
					{
						CaptureEngine.RenderToFile(imagePath);
					}
					if (FaceDetector.IsReady && FaceDetector.Overlays.Count > 0)
					{
						FaceDetector.InitializeFrame((DisplayTarget)DisplayTarget.Extra, width, height);
						FaceDetector.DetectAndSaveFile(imagePath);
						File.Copy(BoothScreens.LastPhotoFile, DestinationPath, true);
						FaceDetector.InitializeFrame((DisplayTarget)DisplayTarget.Extra, DisplayTarget.Extra.SecondaryWidth, DisplayTarget.Extra.SecondaryHeight);
					}
					else
					{
						File.Copy(imagePath, DestinationPath, true);
					}
					if (DisplayTarget.Current.IsQueued || StrokeRecorder.HasStrokes())
					{
						BoothScreens.ComposeFramedPhoto(DestinationPath, width, height);
					}
				}
			}
			else if (DisplayTarget.Current.Columns == 3)
			{
				BoothScreens.CopyFile(imagePath, DestinationPath, true);
			}
			else
			{
				SaveImage(DestinationPath, (BitmapSource)(object)ImageLoader.LoadImage(imagePath));
			}
			LogEntry(OutputPrefix + BoothScreens.GetPhotoExtension());
			BoothScreens.SavedPhotoCount++;
			CurrentPage++;
			if (DestinationPath != SourcePath)
			{
				BoothScreens.CopyFile(DestinationPath, SourcePath, true);
				File.Delete(DestinationPath);
			}
			LastFile = SourcePath;
			if (BoothScreens.brh && BoothScreens.brg.Count > 0 && ((GetPageIndex() == 0 && BoothScreens.bri == 0) || (GetPageIndex() == BoothScreens.PhotoCount - 1 && BoothScreens.bri == 1)))
			{
				BoothScreens.CopyFile(BoothScreens.brg[BoothScreens.RandomBelow(BoothScreens.brg.Count)], LastFile, true);
			}
			if (BoothScreens.FlagMode > 0)
			{
				BoothScreens.DeleteTempFiles();
				File.Copy(SourcePath, BoothScreens.TempFolder + StringResolver.LookupString(1204580435) + 0.ToString() + Path.GetExtension(SourcePath), true);
			}
			ArchivePath = BoothScreens.TempFolder + StringResolver.LookupString(1204582317) + Path.GetExtension(LastFile);
			ThumbnailPath = BoothScreens.TempFolder + StringResolver.LookupString(1204582327) + Path.GetExtension(LastFile);
			File.Copy(LastFile, BoothScreens.TempFolder + StringResolver.LookupString(1204580657), true);
			SaveBackup();
			RefreshHotspots();
			BoothScreens.MonitorOne.Begin(StringResolver.LookupString(1204577958));
			BoothScreens.MonitorTwo.Begin(StringResolver.LookupString(1204578046));
			BoothScreens.MonitorThree.Begin(StringResolver.LookupString(1204577818));
			IsHidden = false;
		}

		private void SaveBackup()
		{
			File.Copy(LastFile, ArchivePath, true);
			if (BoothScreens.FlagMode > 0)
			{
				File.Copy(LastFile, ThumbnailPath, true);
			}
			BoothScreens.ShotFiles[GetPageIndex()] = SourcePath;
			BoothScreens.ShotCount = GetPageIndex() + 1;
			BoothScreens.ThumbnailPaths[GetPageIndex()] = BoothScreens.DataFolder + StringResolver.LookupString(1204582274) + GetPageIndex() + StringResolver.LookupString(1204564247);
			WriteThumbnail(SourcePath, GetPageIndex());
		}

		public void RunProcess(string command, bool maximized, bool hidden)
		{
			if (!BoothScreens.IsLicensedFor(3, true, true))
			{
				return;
			}
			string fileName = string.Empty;
			try
			{
				fileName = command;
				string arguments = string.Empty;
				ProcessStartInfo startInfo = new ProcessStartInfo();
				command = command.Trim();
				bool waitForExit = false;
				bool resetAfterExit = false;
				bool backupAfterExit = false;
				if (command[0] == '"')
				{
					command = command.Substring(1);
					string[] parts = command.Split(new char[] { '"' });
					fileName = parts[0];
					arguments = parts[1].Trim();
					if (arguments.ToLower().Contains(StringResolver.LookupString(1204582283)) || arguments.ToLower().Contains(StringResolver.LookupString(1204582297)))
					{
						arguments = arguments.Replace(StringResolver.LookupString(1204582283), string.Empty);
						arguments = arguments.Replace(StringResolver.LookupString(1204582297), string.Empty);
						waitForExit = true;
					}
					if (arguments.ToLower().Contains(StringResolver.LookupString(1204582377)) || arguments.ToLower().Contains(StringResolver.LookupString(1204582391)))
					{
						arguments = arguments.Replace(StringResolver.LookupString(1204582377), string.Empty);
						arguments = arguments.Replace(StringResolver.LookupString(1204582391), string.Empty);
						resetAfterExit = true;
					}
					if (arguments.ToLower().Contains(StringResolver.LookupString(1204582347)) || arguments.ToLower().Contains(StringResolver.LookupString(1204582362)))
					{
						arguments = arguments.Replace(StringResolver.LookupString(1204582347), StringResolver.LookupString(1204582184) + LastFile + StringResolver.LookupString(1204582184));
						arguments = arguments.Replace(StringResolver.LookupString(1204582362), StringResolver.LookupString(1204582184) + LastFile + StringResolver.LookupString(1204582184));
						backupAfterExit = true;
					}
				}
				startInfo.FileName = fileName;
				startInfo.WorkingDirectory = Path.GetDirectoryName(fileName);
				startInfo.Arguments = arguments;
				if (maximized)
				{
					startInfo.WindowStyle = ProcessWindowStyle.Maximized;
				}
				if (hidden)
				{
					startInfo.WindowStyle = ProcessWindowStyle.Hidden;
				}
				Process process = Process.Start(startInfo);
				if (waitForExit)
				{
					process.WaitForExit();
				}
				if (backupAfterExit)
				{
					SaveBackup();
				}
				if (resetAfterExit)
				{
					ResetToNext();
				}
			}
			catch (Exception ex)
			{
				BoothScreens.WriteLog(4, 0, ex.Message + StringResolver.LookupString(1204582977) + fileName);
			}
		}

		private void StartCapture()
		{
			if (CurrentKind == MediaKind.Karaoke && BoothScreens.byg)
			{
				UpdateAnimatedItems();
				return;
			}
			StepIndex = 0;
			CaptureAndSave();
			BoothScreens.MonitorOne.Begin(StringResolver.LookupString(1204578126));
			BoothScreens.MonitorTwo.Begin(StringResolver.LookupString(1204578020));
			BoothScreens.MonitorThree.Begin(StringResolver.LookupString(1204577792));
			if (CaptureSettings.ClearOnStart)
			{
				DisplayTarget.Extra.ApplyText(string.Empty, false);
				WaitCount = 0;
				IsWaiting = true;
				UpdateAnimatedItems();
				Activate();
			}
			else
			{
				DisplayTarget.Current.ApplyText(PendingFile, CurrentKind == MediaKind.Karaoke && DisplayTarget.Options.IsMuted);
			}
		}

		private static void StopTimer()
		{
			IdleTimer.Stop();
			State = (Phase)0;
		}

		private void QueueNextItem()
		{
			IsRedoPending = true;
			StopTimer();
			Category = NextPath;
			HoveredItem = MediaKind.Next;
			HandleCommand(false);
		}

		private bool HasActiveContent()
		{
			if ((CurrentKind != MediaKind.Video || !BoothScreens.VideoSharingEnabled) && (CurrentKind != MediaKind.Question || !IsAnswerShown || !BoothScreens.AudioSharingEnabled))
			{
				return CurrentKind == MediaKind.Karaoke && BoothScreens.GifSharingEnabled;
			}
			return true;
		}

		private void TryClose()
		{
			if (BoothScreens.byr > 0)
			{
				BoothScreens.bnk = true;
				Close();
			}
			else
			{
				NavigateTo(StringResolver.LookupString(1204578161));
			}
		}

		private void ShowOverlay()
		{
			if (OverlayCanvas.Parent == null)
			{
				ContentCanvas.Children.Add(OverlayCanvas);
			}
			ElementExtensions.ResetPosition(OverlayCanvas);
			ElementExtensions.SetZIndex(OverlayCanvas, 10000);
		}

		private void SizeShape(Shape shape, bool withStroke)
		{
			shape.MinWidth = HandleSize / BoothScreens.ZoomLevel * BoothScreens.CurrentFitScale;
			shape.MinHeight = HandleSize / BoothScreens.ZoomLevel * BoothScreens.CurrentFitScale;
			shape.Width = HandleSize / BoothScreens.ZoomLevel * BoothScreens.CurrentFitScale;
			shape.Height = HandleSize / BoothScreens.ZoomLevel * BoothScreens.CurrentFitScale;
			if (withStroke)
			{
				shape.StrokeThickness = 1.0 / BoothScreens.ZoomLevel * BoothScreens.CurrentFitScale;
			}
			else
			{
				shape.StrokeThickness = 0.0;
			}
		}

		private void ApplyHandleBrushes()
		{
			if (BoothScreens.IsEditorMode)
			{
				for (int i = 0; i < 8; i++)
				{
					Handles[i].Fill = Brushes.White;
				}
				return;
			}
			ImageBrush rotateBrush = new ImageBrush
			{
				ImageSource = ImageLoader.LoadImage(BoothScreens.AppFolder + StringResolver.LookupString(1204582192), 0)
			};
			RotateHandle.Fill = rotateBrush;
			ImageBrush resizeBrush = new ImageBrush
			{
				ImageSource = ImageLoader.LoadImage(BoothScreens.AppFolder + StringResolver.LookupString(1204582145), 0)
			};
			Handles[4].Fill = resizeBrush;
		}

		private void LayoutHandles()
		{
			if (BoothScreens.IsEditorMode)
			{
				HandleSize = 20;
			}
			else
			{
				HandleSize = BoothScreens.BoothHandleSize;
			}
			for (int i = 0; i < 8; i++)
			{
				SizeShape(Handles[i], true);
			}
			SizeShape(RotateHandle, BoothScreens.IsEditorMode);
		}

		private void StyleHandle(Shape handle)
		{
			handle.Fill = Brushes.White;
			handle.Stroke = Brushes.Black;
			handle.MouseDown += OnHandleMouseDown;
			handle.MouseMove += OnHandleMouseMove;
			handle.MouseUp += OnHandleMouseUp;
			OverlayCanvas.Children.Add(handle);
			ElementExtensions.SetLeft(handle, 20000.0);
		}

		private void EnsureOverlay()
		{
			if (OverlayCanvas == null)
			{
				OverlayCanvas = new Canvas();
				RotateHandle = new Ellipse();
				StyleHandle(RotateHandle);
				RotateHandle.Cursor = new System.Windows.Input.Cursor(BoothScreens.AppFolder + StringResolver.LookupString(1204582160));
				for (int i = 0; i < 8; i++)
				{
					Handles[i] = new Rectangle();
					StyleHandle(Handles[i]);
				}
				LayoutHandles();
				OverlayCanvas.Children.Add(PreviewHostElement);
				ElementExtensions.Hide(PreviewHostElement);
			}
		}

		public void HideOverlay()
		{
			for (int i = 0; i < 8; i++)
			{
				ElementExtensions.SetLeft(Handles[i], 20000.0);
			}
			ElementExtensions.SetLeft(RotateHandle, 20000.0);
			if (Board != null)
			{
				Board.HideOutlines();
			}
		}

		private void UpdateCenter()
		{
			CenterX = SelectedItem.Left + SelectedBox.Width / 2.0;
			CenterY = SelectedItem.Top + SelectedBox.Height / 2.0;
		}

		private void OnHandleMouseDown(object sender, MouseButtonEventArgs e)
		{
			IsDragged = false;
			ActiveHandle = (FrameworkElement)sender;
			Mouse.Capture(ActiveHandle);
			DragState = 2;
			ElementLeft = ElementExtensions.GetLeft(ActiveHandle);
			ElementTop = ElementExtensions.GetTop(ActiveHandle);
			LastPointerX = e.GetPosition(Diagram).X;
			LastPointerY = e.GetPosition(Diagram).Y;
			for (int i = 0; i < 8; i++)
			{
				Handles[i].Opacity = 0.0;
			}
			RotateHandle.Opacity = 0.0;
			Board.HideOutlines();
			StartAngle = SelectedItem.GetAngle();
		}

		private void SetRotateCursor(FrameworkElement element)
		{
			double angle = SelectedItem.GetAngle();
			if (angle < 25.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else if (angle < 70.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else if (angle < 115.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else if (angle < 160.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else if (angle < 205.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else if (angle < 250.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else if (angle < 295.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else if (angle < 340.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
		}

		private void SetResizeCursorNs(FrameworkElement element)
		{
			double angle = SelectedItem.GetAngle();
			if (angle < 25.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else if (angle < 70.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else if (angle < 115.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else if (angle < 160.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else if (angle < 205.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else if (angle < 250.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else if (angle < 295.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else if (angle < 340.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
		}

		private void SetResizeCursorNwse(FrameworkElement element)
		{
			double angle = SelectedItem.GetAngle();
			if (angle < 25.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else if (angle < 70.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else if (angle < 115.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else if (angle < 160.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else if (angle < 205.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else if (angle < 250.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else if (angle < 295.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else if (angle < 340.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
		}

		private void SetResizeCursorNesw(FrameworkElement element)
		{
			double angle = SelectedItem.GetAngle();
			if (angle < 25.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else if (angle < 70.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else if (angle < 115.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else if (angle < 160.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else if (angle < 205.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
			else if (angle < 250.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeWE;
			}
			else if (angle < 295.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
			else if (angle < 340.0)
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNS;
			}
			else
			{
				element.Cursor = System.Windows.Input.Cursors.SizeNESW;
			}
		}

		private void OnHandleMouseMove(object sender, MouseEventArgs e)
		{
			if (DragState != 2)
			{
				return;
			}
			double pointerX = e.GetPosition(Diagram).X;
			double pointerY = e.GetPosition(Diagram).Y;
			double deltaX = pointerX - LastPointerX;
			double deltaY = pointerY - LastPointerY;
			ElementLeft += deltaX;
			LastPointerX = pointerX;
			ElementTop += deltaY;
			LastPointerY = pointerY;
			Point delta = ImageLoader.RotatePoint(deltaX, deltaY, 0.0, 0.0, 0.0 - StartAngle);
			IsDragged = true;
			if (ActiveHandle == RotateHandle)
			{
				TargetAngle = ImageLoader.GetAngle(ElementLeft + HandleSize / 2, ElementTop + HandleSize / 2, CenterX, CenterY);
				double angle = (TargetAngle + 90.0) % 360.0;
				Board.RotateSelection(angle - StartAngle);
				StartAngle = angle;
			}
			else if (ActiveHandle == Handles[0])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection((0.0 - delta.X) * 2.0, (0.0 - delta.Y) * 2.0, 2, false);
					Board.MoveSelection(delta.X, delta.Y, true);
				}
				else
				{
					Board.ResizeSelection(0.0 - delta.X, 0.0 - delta.Y, 2, true);
				}
			}
			else if (ActiveHandle == Handles[1])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection(0.0, (0.0 - delta.Y) * 2.0, 2, false);
					Board.MoveSelection(0.0, delta.Y, true);
				}
				else
				{
					Board.ResizeSelection(0.0, 0.0 - delta.Y, 2, true);
				}
			}
			else if (ActiveHandle == Handles[2])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection(delta.X * 2.0, (0.0 - delta.Y) * 2.0, 3, false);
					Board.MoveSelection(0.0 - delta.X, delta.Y, true);
				}
				else
				{
					Board.ResizeSelection(delta.X, 0.0 - delta.Y, 3, true);
				}
			}
			else if (ActiveHandle == Handles[3])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection(delta.X * 2.0, 0.0, 0, false);
					Board.MoveSelection(0.0 - delta.X, 0.0, true);
				}
				else
				{
					Board.ResizeSelection(delta.X, 0.0, 0, true);
				}
			}
			else if (ActiveHandle == Handles[4])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection(delta.X * 2.0, delta.Y * 2.0, 0, false);
					Board.MoveSelection(0.0 - delta.X, 0.0 - delta.Y, true);
				}
				else
				{
					Board.ResizeSelection(delta.X, delta.Y, 0, true);
				}
			}
			else if (ActiveHandle == Handles[5])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection(0.0, delta.Y * 2.0, 0, false);
					Board.MoveSelection(0.0, 0.0 - delta.Y, true);
				}
				else
				{
					Board.ResizeSelection(0.0, delta.Y, 0, true);
				}
			}
			else if (ActiveHandle == Handles[6])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection((0.0 - delta.X) * 2.0, delta.Y * 2.0, 1, false);
					Board.MoveSelection(delta.X, 0.0 - delta.Y, true);
				}
				else
				{
					Board.ResizeSelection(0.0 - delta.X, delta.Y, 1, true);
				}
			}
			else if (ActiveHandle == Handles[7])
			{
				if (ImageLoader.IsControlPressed())
				{
					Board.ResizeSelection((0.0 - delta.X) * 2.0, 0.0, 2, false);
					Board.MoveSelection(delta.X, 0.0, true);
				}
				else
				{
					Board.ResizeSelection(0.0 - delta.X, 0.0, 2, true);
				}
			}
		}

		private void OnHandleMouseUp(object sender, MouseButtonEventArgs e)
		{
			ReleaseDragCapture();
			PositionHandles();
			if (IsDragged && BoothScreens.IsEditorMode)
			{
				AdvanceHistory();
			}
		}

		private void PositionHandles()
		{
			if (Board.Selection.Contains(SelectedItem) || !BoothScreens.IsEditorMode)
			{
				UpdateCenter();
				LayoutHandles();
				double offset = HandleSize / 2 / BoothScreens.ZoomLevel * BoothScreens.CurrentFitScale;
				if (BoothScreens.IsEditorMode)
				{
					Point position = ImageLoader.RotatePoint(CenterX - SelectedBox.Width * SelectedItem.GetScale() / 2.0 - offset, CenterY - SelectedBox.Height * SelectedItem.GetScale() / 2.0 - offset, CenterX, CenterY, SelectedItem.GetAngle());
					ElementExtensions.SetPosition(Handles[0], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[0]);
					position = ImageLoader.RotatePoint(CenterX + offset * 3.0, CenterY - SelectedBox.Height * SelectedItem.GetScale() / 2.0 - offset, CenterX, CenterY, SelectedItem.GetAngle());
					ElementExtensions.SetPosition(Handles[1], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[1]);
					position = ImageLoader.RotatePoint(CenterX + SelectedBox.Width * SelectedItem.GetScale() / 2.0 + offset, CenterY - SelectedBox.Height * SelectedItem.GetScale() / 2.0 - offset, CenterX, CenterY, SelectedItem.GetAngle());
					ElementExtensions.SetPosition(Handles[2], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[2]);
					position = ImageLoader.RotatePoint(CenterX + SelectedBox.Width * SelectedItem.GetScale() / 2.0 + offset, CenterY + offset, CenterX, CenterY, SelectedItem.GetAngle());
					ElementExtensions.SetPosition(Handles[3], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[3]);
					position = ImageLoader.RotatePoint(CenterX, CenterY + SelectedBox.Height * SelectedItem.GetScale() / 2.0 + offset, CenterX, CenterY, SelectedItem.GetAngle());
					ElementExtensions.SetPosition(Handles[5], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[5]);
					position = ImageLoader.RotatePoint(CenterX - SelectedBox.Width * SelectedItem.GetScale() / 2.0 - offset, CenterY + SelectedBox.Height * SelectedItem.GetScale() / 2.0 + offset, CenterX, CenterY, SelectedItem.GetAngle());
					ElementExtensions.SetPosition(Handles[6], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[6]);
					position = ImageLoader.RotatePoint(CenterX - SelectedBox.Width * SelectedItem.GetScale() / 2.0 - offset, CenterY + offset, CenterX, CenterY, SelectedItem.GetAngle());
					ElementExtensions.SetPosition(Handles[7], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[7]);
				}
				Point point = ImageLoader.RotatePoint(CenterX + SelectedBox.Width * SelectedItem.GetScale() / 2.0 + offset, CenterY + SelectedBox.Height * SelectedItem.GetScale() / 2.0 + offset, CenterX, CenterY, SelectedItem.GetAngle());
				ElementExtensions.SetPosition(Handles[4], point.X - offset, point.Y - offset);
				ElementExtensions.Show(Handles[4]);
				point = ImageLoader.RotatePoint(CenterX, CenterY - SelectedBox.Height * SelectedItem.GetScale() / 2.0 - offset, CenterX, CenterY, SelectedItem.GetAngle());
				ElementExtensions.SetPosition(RotateHandle, point.X - offset, point.Y - offset);
				ElementExtensions.Show(RotateHandle);
				SetResizeCursorNwse(Handles[0]);
				SetResizeCursorNs(Handles[1]);
				SetResizeCursorNesw(Handles[2]);
				SetRotateCursor(Handles[3]);
				SetResizeCursorNwse(Handles[4]);
				SetResizeCursorNs(Handles[5]);
				SetResizeCursorNesw(Handles[6]);
				SetRotateCursor(Handles[7]);
				for (int i = 0; i < 8; i++)
				{
					if (SelectedItem is OptionPanel || SelectedItem is IndicatorShape)
					{
						Handles[i].IsHitTestVisible = false;
						Handles[i].Opacity = 0.0;
					}
					else
					{
						Handles[i].IsHitTestVisible = true;
						Handles[i].Opacity = 1.0;
					}
				}
				RotateHandle.Opacity = 1.0;
			}
			if (BoothScreens.IsEditorMode)
			{
				Board.Redraw();
			}
		}

		public void AddLabel()
		{
			DrawableElement element = CreateElement((LayoutMode)12, false);
			element.SetPlacement(0.0, 0.0, 80.0, 60.0, 1.0, 0.0);
			element.SetFilePath(BoothScreens.SampleImageFolder + StringResolver.LookupString(1204582241));
			element.CommandCode = (CommandId)300;
		}

		private void AnimateSelection(DrawableElement element, bool highlighted)
		{
			if (highlighted)
			{
				element.Left -= 5.0;
				element.Top -= 5.0;
				element.Width += 10.0;
				element.Height += 10.0;
				element.SetShadow(true);
				element.SetShadowDistance(5.0);
				element.SetShadowBlur(10.0);
				element.SetShadowDepth(0);
				element.SetShadowColor(BoothScreens.nTextColor);
			}
			else
			{
				element.SetShadow(false);
				element.SetShadowDistance(0.0);
				element.SetShadowBlur(0.0);
			}
		}

		public ZoomableImage AddPanel(CommandId command, double left, double top, double width, double height, bool highlighted, bool flipped)
		{
			ZoomableImage panel = (ZoomableImage)CreateElement((LayoutMode)9, false);
			if (panel != null)
			{
				panel.SetPlacement(left, top, width, height, 1.0, 0.0);
				panel.CommandCode = command;
				panel.SetFlipHorizontal(flipped);
				panel.SetFlipVertical(false);
				AnimateSelection(panel, highlighted);
			}
			return panel;
		}

		public ClockWindow AddButton(CommandId command, double left, double top, double width, double height)
		{
			ClockWindow clock = (ClockWindow)CreateElement((LayoutMode)16, false);
			if (clock != null)
			{
				clock.SetPlacement(left, top, width, height, 1.0, 0.0);
				clock.CommandCode = command;
				clock.SetForeColor(BoothScreens.nTextColor);
				ElementExtensions.DimAndDisable(CloseButton);
				ElementExtensions.DimAndDisable(ConfirmButton3);
			}
			return clock;
		}

		public MediaPreviewControl AddCaption(CommandId command, double left, double top, double width, double height, string source, bool highlighted)
		{
			MediaPreviewControl preview = (MediaPreviewControl)CreateElement((LayoutMode)6, false);
			if (preview != null)
			{
				preview.SetPlacement(left, top, width, height, 1.0, 0.0);
				preview.CommandCode = command;
				preview.SetProperty(StringResolver.LookupString(1204582258), source);
				AnimateSelection(preview, highlighted);
			}
			return preview;
		}

		public Arrow2 AddArrow(CommandId command, int style, double left, double top, double width, double height, double size)
		{
			Arrow2 arrow = (Arrow2)CreateElement((LayoutMode)8, false);
			if (arrow != null)
			{
				arrow.CommandCode = command;
				arrow.SetPlacement(left, top, width, height, 1.0, 0.0);
				arrow.SetStartCount(style);
				arrow.SetFontFamily(BoothScreens.FontName);
				arrow.SetFontSize(size);
				arrow.SetForeColor(BoothScreens.nTextColor);
				if (BoothScreens.TextGlow)
				{
					arrow.SetGlowOpacity(45.0);
					arrow.SetGlow(true);
				}
			}
			return arrow;
		}

		public BrowserPanel AddImage(CommandId command, double left, double top, double width, double height)
		{
			BrowserPanel browser = (BrowserPanel)CreateElement((LayoutMode)19, false);
			if (browser != null)
			{
				browser.CommandCode = command;
				browser.SetPlacement(left, top, width, height, 1.0, 0.0);
				browser.NavigateToLocalPage();
			}
			return browser;
		}

		public ListBox2 AddListBox(List<string> items, double left, double top, double width, double height, bool scrollable, int columns, double spacing, double offset)
		{
			ListBox2 list = (ListBox2)CreateElement((LayoutMode)15, false);
			list.SetPlacement(left, top, width, height, 1.0, 0.0);
			list.SetVisibleOnStart(true);
			list.EntryType = 1;
			list.SetTimed(false);
			list.RandomOrder = scrollable;
			list.RepeatItems = false;
			int i = 0;
			while (i < items.Count)
			{
				items[i] = BoothScreens.ListVideoFolder + items[i] + StringResolver.LookupString(1204583821);
				i++;
			}
			list.SetItems(items);
			list.SetItemSpacing(spacing);
			list.SetPadding(offset);
			list.SetColumns(columns);
			list.SetRowHeightRatio(0.8);
			list.SetVisibleRows(19);
			list.SetDimmedOpacity(0.1);
			return list;
		}

		public ButtonItem AddStroke(CommandId command, int index, bool enabled, string caption, double left, double top, double width, double height, double fontSize, int alignment, bool hidden, MediaKind kind)
		{
			ButtonItem button = (ButtonItem)CreateElement((LayoutMode)1, false);
			if (button != null)
			{
				button.CommandCode = command;
				button.SetVisibleOnStart(!hidden);
				button.Kind = kind;
				button.TextIndex = index;
				button.UsesSecondarySet = enabled;
				button.SetPlacement(left, top, width, height, 1.0, 0.0);
				button.SetFontFamily(BoothScreens.FontName);
				button.SetFontSize((fontSize != 0.0) ? fontSize : ((double)BoothScreens.DefaultFontSize));
				button.SetTextAlignment(alignment);
				button.SetForeColor(BoothScreens.nTextColor);
				if (index < 0)
				{
					button.SetText(caption);
				}
				if (BoothScreens.TextGlow)
				{
					button.SetGlowOpacity(45.0);
					button.SetGlow(true);
				}
				if (kind == MediaKind.OK)
				{
					Diagram.IsShadowEnabled = true;
				}
			}
			return button;
		}

		public BannerItem AddLabelText(CommandId command, string path, double left, double top, double width, double height, bool highlighted, int index)
		{
			BannerItem banner = (BannerItem)CreateElement((LayoutMode)4, false);
			if (banner != null)
			{
				banner.SetPlacement(left, top, width, height, 1.0, 0.0);
				banner.CommandCode = command;
				banner.Slot = index;
				banner.SetFilePath(path);
				AnimateSelection(banner, highlighted);
			}
			return banner;
		}

		public ProgressBar2 AddFrame(CommandId command, double left, double top, double width, double height, bool highlighted)
		{
			ProgressBar2 bar = (ProgressBar2)CreateElement((LayoutMode)25, false);
			if (bar != null)
			{
				bar.SetPlacement(left, top, width, height, 1.0, 0.0);
				bar.CommandCode = command;
				AnimateSelection(bar, highlighted);
			}
			return bar;
		}

		public GridThumbnailRenderer AddSticker(CommandId command, double left, double top, double width, double height)
		{
			GridThumbnailRenderer renderer = (GridThumbnailRenderer)CreateElement((LayoutMode)11, false);
			renderer.ResetLayout();
			renderer.SetPlacement(left, top, width, height, 1.0, 0.0);
			renderer.CommandCode = command;
			return renderer;
		}

		public PageImageGenerator AddGlyph(CommandId command, double left, double top, double width, double height)
		{
			PageImageGenerator generator = (PageImageGenerator)CreateElement((LayoutMode)21, false);
			generator.ResetLayout();
			generator.SetPlacement(left, top, width, height, 1.0, 0.0);
			generator.CommandCode = command;
			return generator;
		}

		public CaptionItem AddHighlight(CommandId command, double left, double top, double width, double height)
		{
			CaptionItem caption = (CaptionItem)CreateElement((LayoutMode)17, false);
			caption.ResetLayout();
			caption.SetFontFamily(BoothScreens.FontName);
			Color color;
			caption.SetSelectionColor(color = BoothScreens.nTextColor);
			caption.SetForeColor(color);
			caption.SetShadowBlur(10.0);
			caption.SetPlacement(left, top, width, height, 1.0, 0.0);
			caption.CommandCode = command;
			return caption;
		}

		public ImageViewer AddDialogButton(CommandId command, string path, string stamp, MediaKind kind, double left, double top, double width, double height)
		{
			ImageViewer viewer = (ImageViewer)CreateElement((LayoutMode)0, false);
			viewer.CommandCode = command;
			viewer.SetPlacement(left, top, width, height, 1.0, 0.0);
			viewer.SetFilePath(path);
			viewer.Kind = kind;
			viewer.SetStamp(stamp);
			if (kind == MediaKind.OK)
			{
				Diagram.IsShadowEnabled = true;
			}
			return viewer;
		}

		public FocusableItem AddText(CommandId command, double left, double top, double width, double height, string text, int fontSize, int alignment, int index)
		{
			FocusableItem item = (FocusableItem)CreateElement((LayoutMode)2, false);
			item.CommandCode = command;
			item.SetPlacement(left, top, width, height, 1.0, 0.0);
			item.SetFontFamily(text);
			item.SetFontSize((fontSize != 0) ? ((double)fontSize) : ((double)BoothScreens.DefaultFontSize));
			item.SetTextAlignment(alignment);
			item.SetText(BoothScreens.EditorSampleText);
			item.SetForeColor(Colors.Black);
			item.SetBackgroundColor(Colors.White);
			item.SetBold(true);
			item.SetMaxLines(index);
			item.ClearOnFocus = false;
			return item;
		}
	}
}
