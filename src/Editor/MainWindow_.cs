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
						File.Copy(BoothScreens.bnf, DestinationPath, true);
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
				BoothScreens.cbs(imagePath, DestinationPath, true);
			}
			else
			{
				SaveImage(DestinationPath, (BitmapSource)(object)ImageLoader.lfo(imagePath));
			}
			LogEntry(OutputPrefix + BoothScreens.llt());
			BoothScreens.btb++;
			CurrentPage++;
			if (DestinationPath != SourcePath)
			{
				BoothScreens.cbs(DestinationPath, SourcePath, true);
				File.Delete(DestinationPath);
			}
			LastFile = SourcePath;
			if (BoothScreens.brh && BoothScreens.brg.Count > 0 && ((GetPageIndex() == 0 && BoothScreens.bri == 0) || (GetPageIndex() == BoothScreens.byi - 1 && BoothScreens.bri == 1)))
			{
				BoothScreens.cbs(BoothScreens.brg[BoothScreens.RandomBelow(BoothScreens.brg.Count)], LastFile, true);
			}
			if (BoothScreens.btx > 0)
			{
				BoothScreens.DeleteTempFiles();
				File.Copy(SourcePath, BoothScreens.bpk + StringResolver.LookupString(1204580435) + 0.ToString() + Path.GetExtension(SourcePath), true);
			}
			ArchivePath = BoothScreens.bpk + StringResolver.LookupString(1204582317) + Path.GetExtension(LastFile);
			ThumbnailPath = BoothScreens.bpk + StringResolver.LookupString(1204582327) + Path.GetExtension(LastFile);
			File.Copy(LastFile, BoothScreens.bpk + StringResolver.LookupString(1204580657), true);
			SaveBackup();
			RefreshHotspots();
			BoothScreens.bls.jxp(StringResolver.LookupString(1204577958));
			BoothScreens.blt.jxp(StringResolver.LookupString(1204578046));
			BoothScreens.blu.jxp(StringResolver.LookupString(1204577818));
			IsHidden = false;
		}

		private void SaveBackup()
		{
			File.Copy(LastFile, ArchivePath, true);
			if (BoothScreens.btx > 0)
			{
				File.Copy(LastFile, ThumbnailPath, true);
			}
			BoothScreens.bng[GetPageIndex()] = SourcePath;
			BoothScreens.bnh[GetPageIndex()] = BoothScreens.bmh + StringResolver.LookupString(1204582274) + GetPageIndex() + StringResolver.LookupString(1204564247);
			WriteThumbnail(SourcePath, GetPageIndex());
		}

		public void RunProcess(string command, bool maximized, bool hidden)
		{
			if (!BoothScreens.cbs(3, true, true))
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
				BoothScreens.cbs(4, 0, ex.Message + StringResolver.LookupString(1204582977) + fileName);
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
			BoothScreens.bls.jxp(StringResolver.LookupString(1204578126));
			BoothScreens.blt.jxp(StringResolver.LookupString(1204578020));
			BoothScreens.blu.jxp(StringResolver.LookupString(1204577792));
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
				DisplayTarget.Current.ApplyText(PendingFile, CurrentKind == MediaKind.Karaoke && DisplayTarget.Options.fgt);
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
			if ((CurrentKind != MediaKind.Video || !BoothScreens.bzo) && (CurrentKind != MediaKind.Question || !IsAnswerShown || !BoothScreens.bzr))
			{
				return CurrentKind == MediaKind.Karaoke && BoothScreens.bzs;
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
			shape.MinWidth = HandleSize / BoothScreens.bme * BoothScreens.cbc;
			shape.MinHeight = HandleSize / BoothScreens.bme * BoothScreens.cbc;
			shape.Width = HandleSize / BoothScreens.bme * BoothScreens.cbc;
			shape.Height = HandleSize / BoothScreens.bme * BoothScreens.cbc;
			if (withStroke)
			{
				shape.StrokeThickness = 1.0 / BoothScreens.bme * BoothScreens.cbc;
			}
			else
			{
				shape.StrokeThickness = 0.0;
			}
		}

		private void ApplyHandleBrushes()
		{
			if (BoothScreens.bqz)
			{
				for (int i = 0; i < 8; i++)
				{
					Handles[i].Fill = Brushes.White;
				}
				return;
			}
			ImageBrush rotateBrush = new ImageBrush
			{
				ImageSource = ImageLoader.aaq(BoothScreens.bmi + StringResolver.LookupString(1204582192), 0)
			};
			RotateHandle.Fill = rotateBrush;
			ImageBrush resizeBrush = new ImageBrush
			{
				ImageSource = ImageLoader.aaq(BoothScreens.bmi + StringResolver.LookupString(1204582145), 0)
			};
			Handles[4].Fill = resizeBrush;
		}

		private void LayoutHandles()
		{
			if (BoothScreens.bqz)
			{
				HandleSize = 20;
			}
			else
			{
				HandleSize = BoothScreens.bhq;
			}
			for (int i = 0; i < 8; i++)
			{
				SizeShape(Handles[i], true);
			}
			SizeShape(RotateHandle, BoothScreens.bqz);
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
				RotateHandle.Cursor = new System.Windows.Input.Cursor(BoothScreens.bmi + StringResolver.LookupString(1204582160));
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
				Board.jtd();
			}
		}

		private void UpdateCenter()
		{
			CenterX = SelectedItem.fko.X + SelectedBox.Width / 2.0;
			CenterY = SelectedItem.fko.Y + SelectedBox.Height / 2.0;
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
			Board.jtd();
			StartAngle = SelectedItem.fkq.Angle;
		}

		private void SetRotateCursor(FrameworkElement element)
		{
			double angle = SelectedItem.fkq.Angle;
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
			double angle = SelectedItem.fkq.Angle;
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
			double angle = SelectedItem.fkq.Angle;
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
			double angle = SelectedItem.fkq.Angle;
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
			Point delta = ImageLoader.aaq(deltaX, deltaY, 0.0, 0.0, 0.0 - StartAngle);
			IsDragged = true;
			if (ActiveHandle == RotateHandle)
			{
				TargetAngle = ImageLoader.aaq(ElementLeft + HandleSize / 2, ElementTop + HandleSize / 2, CenterX, CenterY);
				double angle = (TargetAngle + 90.0) % 360.0;
				Board.jsq(angle - StartAngle);
				StartAngle = angle;
			}
			else if (ActiveHandle == Handles[0])
			{
				if (ImageLoader.aar())
				{
					Board.jsq((0.0 - delta.X) * 2.0, (0.0 - delta.Y) * 2.0, 2, false);
					Board.jsq(delta.X, delta.Y, true);
				}
				else
				{
					Board.jsq(0.0 - delta.X, 0.0 - delta.Y, 2, true);
				}
			}
			else if (ActiveHandle == Handles[1])
			{
				if (ImageLoader.aar())
				{
					Board.jsq(0.0, (0.0 - delta.Y) * 2.0, 2, false);
					Board.jsq(0.0, delta.Y, true);
				}
				else
				{
					Board.jsq(0.0, 0.0 - delta.Y, 2, true);
				}
			}
			else if (ActiveHandle == Handles[2])
			{
				if (ImageLoader.aar())
				{
					Board.jsq(delta.X * 2.0, (0.0 - delta.Y) * 2.0, 3, false);
					Board.jsq(0.0 - delta.X, delta.Y, true);
				}
				else
				{
					Board.jsq(delta.X, 0.0 - delta.Y, 3, true);
				}
			}
			else if (ActiveHandle == Handles[3])
			{
				if (ImageLoader.aar())
				{
					Board.jsq(delta.X * 2.0, 0.0, 0, false);
					Board.jsq(0.0 - delta.X, 0.0, true);
				}
				else
				{
					Board.jsq(delta.X, 0.0, 0, true);
				}
			}
			else if (ActiveHandle == Handles[4])
			{
				if (ImageLoader.aar())
				{
					Board.jsq(delta.X * 2.0, delta.Y * 2.0, 0, false);
					Board.jsq(0.0 - delta.X, 0.0 - delta.Y, true);
				}
				else
				{
					Board.jsq(delta.X, delta.Y, 0, true);
				}
			}
			else if (ActiveHandle == Handles[5])
			{
				if (ImageLoader.aar())
				{
					Board.jsq(0.0, delta.Y * 2.0, 0, false);
					Board.jsq(0.0, 0.0 - delta.Y, true);
				}
				else
				{
					Board.jsq(0.0, delta.Y, 0, true);
				}
			}
			else if (ActiveHandle == Handles[6])
			{
				if (ImageLoader.aar())
				{
					Board.jsq((0.0 - delta.X) * 2.0, delta.Y * 2.0, 1, false);
					Board.jsq(delta.X, 0.0 - delta.Y, true);
				}
				else
				{
					Board.jsq(0.0 - delta.X, delta.Y, 1, true);
				}
			}
			else if (ActiveHandle == Handles[7])
			{
				if (ImageLoader.aar())
				{
					Board.jsq((0.0 - delta.X) * 2.0, 0.0, 2, false);
					Board.jsq(delta.X, 0.0, true);
				}
				else
				{
					Board.jsq(0.0 - delta.X, 0.0, 2, true);
				}
			}
		}

		private void OnHandleMouseUp(object sender, MouseButtonEventArgs e)
		{
			ReleaseDragCapture();
			PositionHandles();
			if (IsDragged && BoothScreens.bqz)
			{
				AdvanceHistory();
			}
		}

		private void PositionHandles()
		{
			if (Board.jey.Contains(SelectedItem) || !BoothScreens.bqz)
			{
				UpdateCenter();
				LayoutHandles();
				double offset = HandleSize / 2 / BoothScreens.bme * BoothScreens.cbc;
				if (BoothScreens.bqz)
				{
					Point position = ImageLoader.aaq(CenterX - SelectedBox.Width * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 - offset, CenterY - SelectedBox.Height * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 - offset, CenterX, CenterY, SelectedItem.fkq.Angle);
					ElementExtensions.SetPosition(Handles[0], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[0]);
					position = ImageLoader.aaq(CenterX + offset * 3.0, CenterY - SelectedBox.Height * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 - offset, CenterX, CenterY, SelectedItem.fkq.Angle);
					ElementExtensions.SetPosition(Handles[1], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[1]);
					position = ImageLoader.aaq(CenterX + SelectedBox.Width * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 + offset, CenterY - SelectedBox.Height * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 - offset, CenterX, CenterY, SelectedItem.fkq.Angle);
					ElementExtensions.SetPosition(Handles[2], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[2]);
					position = ImageLoader.aaq(CenterX + SelectedBox.Width * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 + offset, CenterY + offset, CenterX, CenterY, SelectedItem.fkq.Angle);
					ElementExtensions.SetPosition(Handles[3], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[3]);
					position = ImageLoader.aaq(CenterX, CenterY + SelectedBox.Height * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 + offset, CenterX, CenterY, SelectedItem.fkq.Angle);
					ElementExtensions.SetPosition(Handles[5], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[5]);
					position = ImageLoader.aaq(CenterX - SelectedBox.Width * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 - offset, CenterY + SelectedBox.Height * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 + offset, CenterX, CenterY, SelectedItem.fkq.Angle);
					ElementExtensions.SetPosition(Handles[6], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[6]);
					position = ImageLoader.aaq(CenterX - SelectedBox.Width * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 - offset, CenterY + offset, CenterX, CenterY, SelectedItem.fkq.Angle);
					ElementExtensions.SetPosition(Handles[7], position.X - offset, position.Y - offset);
					ElementExtensions.Show(Handles[7]);
				}
				Point point = ImageLoader.aaq(CenterX + SelectedBox.Width * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 + offset, CenterY + SelectedBox.Height * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 + offset, CenterX, CenterY, SelectedItem.fkq.Angle);
				ElementExtensions.SetPosition(Handles[4], point.X - offset, point.Y - offset);
				ElementExtensions.Show(Handles[4]);
				point = ImageLoader.aaq(CenterX, CenterY - SelectedBox.Height * SelectedItem.__ncaca44a98d9767ec0411d19c() / 2.0 - offset, CenterX, CenterY, SelectedItem.fkq.Angle);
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
			if (BoothScreens.bqz)
			{
				Board.jtc();
			}
		}

		public void AddLabel()
		{
			DrawableElement element = CreateElement((LayoutMode)12, false);
			element.fnb(0.0, 0.0, 80.0, 60.0, 1.0, 0.0);
			element.__nc14660d64d4c503106be5868(BoothScreens.bqh + StringResolver.LookupString(1204582241));
			element.fks = (CommandId)300;
		}

		private void AnimateSelection(DrawableElement element, bool highlighted)
		{
			if (highlighted)
			{
				element.Left -= 5.0;
				element.Top -= 5.0;
				element.Width += 10.0;
				element.Height += 10.0;
				element.__n90743fc47bd2acf9b6083d33(true);
				element.__nd1875c54ef3415d26aa983bb(5.0);
				element.__na610d280d969361a65018b57(10.0);
				element.__nd1875c54ef3415d26aa983bb(0);
				element.__n7f8079d0be91c11296a419de(BoothScreens.bzh);
			}
			else
			{
				element.__n90743fc47bd2acf9b6083d33(false);
				element.__nd1875c54ef3415d26aa983bb(0.0);
				element.__na610d280d969361a65018b57(0.0);
			}
		}

		public ZoomableImage AddPanel(CommandId command, double left, double top, double width, double height, bool highlighted, bool flipped)
		{
			ZoomableImage panel = (ZoomableImage)CreateElement((LayoutMode)9, false);
			if (panel != null)
			{
				panel.fnb(left, top, width, height, 1.0, 0.0);
				panel.fks = command;
				panel.SetFlipHorizontal(flipped);
				panel.__ndecb4bc2df14494bb4f40fcd(false);
				AnimateSelection(panel, highlighted);
			}
			return panel;
		}

		public ClockWindow AddButton(CommandId command, double left, double top, double width, double height)
		{
			ClockWindow clock = (ClockWindow)CreateElement((LayoutMode)16, false);
			if (clock != null)
			{
				clock.fnb(left, top, width, height, 1.0, 0.0);
				clock.fks = command;
				clock.__neb49aa172805841027d04421(BoothScreens.bzh);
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
				preview.fnb(left, top, width, height, 1.0, 0.0);
				preview.fks = command;
				preview.TryLoadSource(StringResolver.LookupString(1204582258), source);
				AnimateSelection(preview, highlighted);
			}
			return preview;
		}

		public Arrow2 AddArrow(CommandId command, int style, double left, double top, double width, double height, double size)
		{
			Arrow2 arrow = (Arrow2)CreateElement((LayoutMode)8, false);
			if (arrow != null)
			{
				arrow.fks = command;
				arrow.fnb(left, top, width, height, 1.0, 0.0);
				arrow.__n7f8079d0be91c11296a419de(style);
				arrow.__neb49aa172805841027d04421(BoothScreens.bzj);
				arrow.__n9effd7ac62987af3ee3be4cd(size);
				arrow.__neb49aa172805841027d04421(BoothScreens.bzh);
				if (BoothScreens.bzl)
				{
					arrow.__n12c59571aed21a1d1b5c818c(45.0);
					arrow.__nb8b0659c6039b7cf6dd76d58(true);
				}
			}
			return arrow;
		}

		public BrowserPanel AddImage(CommandId command, double left, double top, double width, double height)
		{
			BrowserPanel browser = (BrowserPanel)CreateElement((LayoutMode)19, false);
			if (browser != null)
			{
				browser.fks = command;
				browser.fnb(left, top, width, height, 1.0, 0.0);
				browser.NavigateToLocalPage();
			}
			return browser;
		}

		public ListBox2 AddListBox(List<string> items, double left, double top, double width, double height, bool scrollable, int columns, double spacing, double offset)
		{
			ListBox2 list = (ListBox2)CreateElement((LayoutMode)15, false);
			list.fnb(left, top, width, height, 1.0, 0.0);
			list.hch = false;
			list.ayc = 1;
			list.__nd8f83c7f9129a99c2d04649d(false);
			list.ayh = scrollable;
			list.ayg = false;
			int i = 0;
			while (i < items.Count)
			{
				items[i] = BoothScreens.bqm + items[i] + StringResolver.LookupString(1204583821);
				i++;
			}
			list.ayo(items);
			list.__n7a44e8875c3e56e82e152941(spacing);
			list.__nff659efcdf3079a89cbd6656(offset);
			list.__ne6e032552aea7660accacc26(columns);
			list.__nd8366d6e186023f0e056abec(0.8);
			list.__n88ef4f2d5f13b57813a9d25c(19);
			list.__ncaca44a98d9767ec0411d19c(0.1);
			return list;
		}

		public ButtonItem AddStroke(CommandId command, int index, bool enabled, string caption, double left, double top, double width, double height, double fontSize, int alignment, bool hidden, MediaKind kind)
		{
			ButtonItem button = (ButtonItem)CreateElement((LayoutMode)1, false);
			if (button != null)
			{
				button.fks = command;
				button.hch = hidden;
				button.fiv = kind;
				button.gei = index;
				button.gej = enabled;
				button.fnb(left, top, width, height, 1.0, 0.0);
				button.__neb49aa172805841027d04421(BoothScreens.bzj);
				button.__n9effd7ac62987af3ee3be4cd((fontSize != 0.0) ? fontSize : ((double)BoothScreens.brl));
				button.__n90743fc47bd2acf9b6083d33(alignment);
				button.SetForeColor(BoothScreens.bzh);
				if (index < 0)
				{
					button.__n12c59571aed21a1d1b5c818c(caption);
				}
				if (BoothScreens.bzl)
				{
					button.__n12c59571aed21a1d1b5c818c(45.0);
					button.__nb8b0659c6039b7cf6dd76d58(true);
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
				banner.fnb(left, top, width, height, 1.0, 0.0);
				banner.fks = command;
				banner.fkd = index;
				banner.__nc14660d64d4c503106be5868(path);
				AnimateSelection(banner, highlighted);
			}
			return banner;
		}

		public ProgressBar2 AddFrame(CommandId command, double left, double top, double width, double height, bool highlighted)
		{
			ProgressBar2 bar = (ProgressBar2)CreateElement((LayoutMode)25, false);
			if (bar != null)
			{
				bar.fnb(left, top, width, height, 1.0, 0.0);
				bar.fks = command;
				AnimateSelection(bar, highlighted);
			}
			return bar;
		}

		public GridThumbnailRenderer AddSticker(CommandId command, double left, double top, double width, double height)
		{
			GridThumbnailRenderer renderer = (GridThumbnailRenderer)CreateElement((LayoutMode)11, false);
			renderer.lrs();
			renderer.fnb(left, top, width, height, 1.0, 0.0);
			renderer.fks = command;
			return renderer;
		}

		public PageImageGenerator AddGlyph(CommandId command, double left, double top, double width, double height)
		{
			PageImageGenerator generator = (PageImageGenerator)CreateElement((LayoutMode)21, false);
			generator.lrs();
			generator.fnb(left, top, width, height, 1.0, 0.0);
			generator.fks = command;
			return generator;
		}

		public CaptionItem AddHighlight(CommandId command, double left, double top, double width, double height)
		{
			CaptionItem caption = (CaptionItem)CreateElement((LayoutMode)17, false);
			caption.lrs();
			caption.__neb49aa172805841027d04421(BoothScreens.bzj);
			Color color;
			caption.fqi(color = BoothScreens.bzh);
			caption.__neb49aa172805841027d04421(color);
			caption.__na610d280d969361a65018b57(10.0);
			caption.fnb(left, top, width, height, 1.0, 0.0);
			caption.fks = command;
			return caption;
		}

		public ImageViewer AddDialogButton(CommandId command, string path, string stamp, MediaKind kind, double left, double top, double width, double height)
		{
			ImageViewer viewer = (ImageViewer)CreateElement((LayoutMode)0, false);
			viewer.fks = command;
			viewer.fnb(left, top, width, height, 1.0, 0.0);
			viewer.FilePath(path);
			viewer.fiv = kind;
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
			item.fks = command;
			item.fnb(left, top, width, height, 1.0, 0.0);
			item.__neb49aa172805841027d04421(text);
			item.__n9effd7ac62987af3ee3be4cd((fontSize != 0) ? ((double)fontSize) : ((double)BoothScreens.brl));
			item.__n90743fc47bd2acf9b6083d33(alignment);
			item.__n12c59571aed21a1d1b5c818c(BoothScreens.bix);
			item.__neb49aa172805841027d04421(Colors.Black);
			item.__n8fede9b1a9307fdff30e1bd9(Colors.White);
			item.__neb49aa172805841027d04421(true);
			item.aew(index);
			item.aeu = false;
			return item;
		}
	}
}
