/*
 * Shows a camera control panel that hides itself on load and opens the live view form, after
 * reading up to two camera volumes from the native context and enabling each camera's buttons only
 * if its device sub-type is non-zero. Each property dialog and the capture dialog are registered
 * as context listeners only while they run. HandleMessage routes context messages to the live view
 * when one exists. A shutdown message clears the display targets and starts a timer, and the
 * timer's tick closes the live view and then this form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// カメラ操作用パネル
/// </summary>
public sealed class CameraControlForm : Form, IMessageHandler
{
	/// <summary>ライブビュー表示中か否か</summary>
	public bool IsLiveViewOpen;

	/// <summary>ライブビュー表示用フォーム</summary>
	public MainForm LiveView;

	/// <summary>カメラ操作の受付</summary>
	private CommandDispatcher dispatcher;

	/// <summary>カメラの台数</summary>
	private int cameracount;

	/// <summary>アプリの各機能へ通知するためのディスパッチャ</summary>
	private EventDispatcher eventDispatcher = new EventDispatcher();

	/// <summary>通知を受けるハンドラのリスト</summary>
	private readonly List<BaseHandler> cameras = new List<BaseHandler>();

	/// <summary>使用するカメラのハンドル</summary>
	private IntPtr[] volumes = new IntPtr[2];

	/// <summary>
	/// 必要なデザイナー変数です。
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Button Bt_OpenCamera;
	private System.Windows.Forms.Button ecamExec1;
	private System.Windows.Forms.Button Bt_CloseCamera;
	private System.Windows.Forms.Button ecamExec2;
	private System.Windows.Forms.GroupBox ecamPic1;
	private System.Windows.Forms.GroupBox ecamPic2;
	private System.Windows.Forms.Button ecamOpen1;
	private System.Windows.Forms.Button ecamOpen2;
	private System.Windows.Forms.Button Bt_DateTime;
	/// <summary>
	/// Started only by the ShutDown message. Its Tick handler stops it and closes the forms. No
	/// Interval is set, so the Windows Forms default applies.
	/// </summary>
	private System.Windows.Forms.Timer ecamTimer;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CameraControlForm(ref CommandDispatcher _b)
	{
		// This must run first, because the lines below set Enabled and Text on buttons that are
		// created here.
		InitializeComponent();

		dispatcher = _b;

		// The camera count comes back through the out parameter. With a count of zero, every
		// camera button keeps its disabled designer state.
		NativeApi.GetVolumeCount(dispatcher.GetContext().Handle(), out cameracount);

		if (cameracount > 0)
		{
			// volumes has room for two handles, so only indexes 0 and 1 are ever read. A count of
			// 3 still fills only two slots.
			NativeApi.EdsGetChildAtIndex(dispatcher.GetContext().Handle(), 0, out volumes[0]);
			NativeApi.CameraInfo deviceInfo;
			NativeApi.EdsGetVolumeInfo(volumes[0], out deviceInfo);

			// A sub-type of 0 leaves both buttons for camera 1 disabled, with their designer text.
			if (deviceInfo.deviceSubType != 0u)
			{
				ecamExec1.Enabled = true;
				// Each label is a looked-up prefix, then the port name, then a looked-up suffix.
				// The Exec and Open buttons for a camera get identical text.
				ecamExec1.Text = StringResolver.LookupString(1204567823) + deviceInfo.szPortName + StringResolver.LookupString(1204563133);
				ecamOpen1.Enabled = true;
				ecamOpen1.Text = StringResolver.LookupString(1204567823) + deviceInfo.szPortName + StringResolver.LookupString(1204563133);
			}

			if (cameracount > 1)
			{
				NativeApi.EdsGetChildAtIndex(dispatcher.GetContext().Handle(), 1, out volumes[1]);
				// The deviceInfo from camera 1 is overwritten here, so the sub-type check below
				// applies to camera 2 only.
				NativeApi.EdsGetVolumeInfo(volumes[1], out deviceInfo);

				if (deviceInfo.deviceSubType != 0u)
				{
					ecamExec2.Enabled = true;
					ecamExec2.Text = StringResolver.LookupString(1204567909) + deviceInfo.szPortName + StringResolver.LookupString(1204563133);
					ecamOpen2.Enabled = true;
					ecamOpen2.Text = StringResolver.LookupString(1204567909) + deviceInfo.szPortName + StringResolver.LookupString(1204563133);
				}
			}
		}

		// The dispatcher is the only entry added. The same list is walked again on closing to
		// unsubscribe it.
		cameras.Add(dispatcher);

		// The delegate parameter is a local copy of the reference, which lets it be passed by ref
		// without touching the list.
		cameras.ForEach(delegate (BaseHandler c) {
			eventDispatcher.Subscribe(ref c);
		});
	}

	/// <summary>
	/// ライブビュー表示.
	/// </summary>
	private void button2_Click(object sender, EventArgs e)
	{
		// Each call creates a new MainForm and overwrites LiveView. Any earlier live view is not
		// closed here.
		LiveView = new MainForm(this, ref dispatcher, ref eventDispatcher);
		LiveView.Show(this);
	}

	/// <summary>
	/// カメラ１のプロパティ（保存先）
	/// </summary>
	private void button7_Click(object sender, EventArgs e)
	{
		// The listener is added before ShowDialog and removed after it returns, so the dialog
		// receives context messages only while it is open. The volume handle is queued before the
		// dialog appears.
		IMessageHandler handler = new PropertiesDialog(ref dispatcher);
		dispatcher.GetContext().AddListener(ref handler);
		dispatcher.QueueSaveHandle(volumes[0]);
		((PropertiesDialog)handler).ShowDialog();
		dispatcher.GetContext().RemoveListener(ref handler);
	}

	/// <summary>
	/// リリースボタン
	/// </summary>
	private void button3_Click(object sender, EventArgs e)
	{
		IMessageHandler handler = new CaptureDialog(ref dispatcher, ref volumes, ref cameracount);
		// The capture is bracketed by two status commands: the first is sent before the listener
		// is added, and the second after the listener is removed. If RunCapture throws, neither
		// the removal nor the second command runs.
		NativeApi.EdsSendStatusCommand(dispatcher.GetContext().Handle(), 0u, 1);
		dispatcher.GetContext().AddListener(ref handler);
		((CaptureDialog)handler).RunCapture();
		dispatcher.GetContext().RemoveListener(ref handler);
		NativeApi.EdsSendStatusCommand(dispatcher.GetContext().Handle(), 1u, 1);
	}

	/// <summary>
	/// メッセージ（応答処理）
	/// </summary>
	public void HandleMessage(EventSource sender, ErrorReport sm)
	{
		switch (sm.Kind)
		{
			case ErrorReport.MessageKind.ShutDown:
				// The filter swallows only type-loading failures. Any other exception leaves the
				// handler before the timer starts, so the form is not closed.
				try
				{
					ClearDisplayTargets();
				}
				catch (Exception exception) when (exception is TypeLoadException || exception is System.IO.FileNotFoundException || exception is TypeInitializationException || exception is MissingMemberException)
				{
					// The booth's displays are WPF: they can't load where WPF is missing (Mono).
				}
				// Closing is deferred to the timer tick instead of happening inside message
				// handling.
				ecamTimer.Start();
				break;

			case ErrorReport.MessageKind.PropertyChanged:
				if (LiveView != null)
				{
					// The parameter carries the property id itself, not a pointer.
					int propertyId = (int)sm.Parameter;
					if (propertyId == 1294)
					{
						// The pad is disabled only when AfMode returns 2.
						LiveView.SetPadEnabled(!(2u == dispatcher.GetContext().AfMode()));
					}
					if (propertyId == 16778274)
					{
						LiveView.UpdateCheckState(dispatcher.GetContext().Sharpness());
					}
					if (propertyId == 16778273)
					{
						LiveView.UpdateOptionCheck(dispatcher.GetContext().Saturation());
					}
				}
				break;

			case ErrorReport.MessageKind.AngleInfo:
				if (LiveView != null)
				{
					IntPtr param = sm.Parameter;
					if (param != IntPtr.Zero)
					{
						NativeApi.EdsCameraPos pos = (NativeApi.EdsCameraPos)Marshal.PtrToStructure(param, typeof(NativeApi.EdsCameraPos));
						double position = pos.position;
						// Rolling and pitching are scaled by 0.01, so a raw 1250 is shown as 12.5.
						// Position is shown unscaled. ToString uses the current culture.
						double rolling = pos.rolling * 0.01;
						double pitching = pos.pitching * 0.01;
						LiveView.UpdateInfoText(position.ToString(), rolling.ToString(), pitching.ToString());
					}
					else
					{
						// With no data, a command is sent and the same looked-up string is shown
						// in all three fields.
						NativeApi.EdsSendCommand(dispatcher.GetContext().Handle(), 265u, 1);
						LiveView.UpdateInfoText(StringResolver.LookupString(1204552306), StringResolver.LookupString(1204552306), StringResolver.LookupString(1204552306));
					}
				}
				break;

			case ErrorReport.MessageKind.MouseCursor:
				if (LiveView != null)
				{
					if (sm.Parameter != IntPtr.Zero)
					{
						LiveView.SetCrossCursor(true);
					}
					else
					{
						// Turning the cross cursor off also raises ClearCursor to subscribers.
						LiveView.SetCrossCursor(false);
						eventDispatcher.Raise(Commands.CommandId.ClearCursor, IntPtr.Zero);
					}
				}
				break;
		}
	}

	/// <summary>
	/// 表示先のクリア（WPF を読むので別メソッド）
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void ClearDisplayTargets()
	{
		// The NoInlining attribute keeps this call in its own method. A failure to load the
		// DisplayTarget type then occurs when this method is compiled, which happens inside
		// HandleMessage's try block, where the catch filter can handle it.
		DisplayTarget.ClearAllTargets();
	}

	/// <summary>
	/// カメラの日時設定
	/// </summary>
	private void Bt_DateTime_Click(object sender, EventArgs e)
	{
		// The using block disposes the form after the modal dialog closes.
		using (DateTimeEditForm form = new DateTimeEditForm(ref dispatcher))
		{
			form.ShowDialog(this);
		}
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	private void CameraForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Closing is raised before unsubscribing, so the subscribed handlers still receive it.
		eventDispatcher.Raise(Commands.CommandId.Closing, IntPtr.Zero);

		cameras.ForEach(delegate (BaseHandler c) {
			eventDispatcher.Unsubscribe(ref c);
		});
	}

	/// <summary>
	/// カメラ２のプロパティ（保存先）
	/// </summary>
	private void button8_Click(object sender, EventArgs e)
	{
		IMessageHandler handler = new PropertiesDialog(ref dispatcher);
		dispatcher.GetContext().AddListener(ref handler);
		dispatcher.QueueSaveHandle(volumes[1]);
		((PropertiesDialog)handler).ShowDialog();
		dispatcher.GetContext().RemoveListener(ref handler);
	}

	/// <summary>
	/// カメラ１のプロパティ（読込元）
	/// </summary>
	private void ecamOpen1_Click(object sender, EventArgs e)
	{
		IMessageHandler handler = new PropertiesDialog(ref dispatcher);
		dispatcher.GetContext().AddListener(ref handler);
		dispatcher.QueueOpenHandle(volumes[0]);
		((PropertiesDialog)handler).ShowDialog();
		dispatcher.GetContext().RemoveListener(ref handler);
	}

	/// <summary>
	/// カメラ２のプロパティ（読込元）
	/// </summary>
	private void ecamOpen2_Click(object sender, EventArgs e)
	{
		IMessageHandler handler = new PropertiesDialog(ref dispatcher);
		dispatcher.GetContext().AddListener(ref handler);
		dispatcher.QueueOpenHandle(volumes[1]);
		((PropertiesDialog)handler).ShowDialog();
		dispatcher.GetContext().RemoveListener(ref handler);
	}

	/// <summary>
	/// ロード(表示イベント）
	/// </summary>
	private void CameraForm_Load(object sender, EventArgs e)
	{
		// The form starts minimized and is hidden here, so the live view is the first window the
		// user sees.
		Hide();
		// The handler ignores both sender and event arguments, so passing null is harmless.
		button2_Click(null, null);
	}

	/// <summary>
	/// 閉じた後
	/// </summary>
	private void CameraForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		// This is the only assignment in this file, and it sets the flag to false.
		IsLiveViewOpen = false;
	}

	/// <summary>
	/// 終了待ちタイマー
	/// </summary>
	private void ecamTimer_Tick(object sender, EventArgs e)
	{
		// Stopping the timer first makes the tick run only once.
		ecamTimer.Stop();
		// This skips a live view that has already been closed and disposed.
		if (LiveView != null && !LiveView.IsDisposed)
		{
			LiveView.Close();
			LiveView.Dispose();
		}
		// Close raises FormClosing, which notifies and unsubscribes the handlers.
		Close();
	}

	/// <summary>
	/// 使用されているリソースをすべてクリーンアップします。
	/// </summary>
	/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
	protected override void Dispose(bool disposing)
	{
		if( disposing && (components != null) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows フォーム デザイナで生成されたコード
	/// <summary>
	/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
	/// コード エディタで変更しないでください。
	/// </summary>
	private void InitializeComponent()
	{
      this.components = new System.ComponentModel.Container();
      this.Bt_OpenCamera = new System.Windows.Forms.Button();
      this.ecamExec1 = new System.Windows.Forms.Button();
      this.Bt_CloseCamera = new System.Windows.Forms.Button();
      this.ecamExec2 = new System.Windows.Forms.Button();
      this.ecamPic1 = new System.Windows.Forms.GroupBox();
      this.ecamPic2 = new System.Windows.Forms.GroupBox();
      this.ecamOpen1 = new System.Windows.Forms.Button();
      this.ecamOpen2 = new System.Windows.Forms.Button();
      this.Bt_DateTime = new System.Windows.Forms.Button();
      this.ecamTimer = new System.Windows.Forms.Timer(this.components);
      this.ecamPic1.SuspendLayout();
      this.ecamPic2.SuspendLayout();
      this.SuspendLayout();
      // 
      // Bt_OpenCamera
      // 
      this.Bt_OpenCamera.Location = new System.Drawing.Point(71, 33);
      this.Bt_OpenCamera.Name = "Bt_OpenCamera";
      this.Bt_OpenCamera.Size = new System.Drawing.Size(148, 25);
      this.Bt_OpenCamera.TabIndex = 0;
      this.Bt_OpenCamera.Text = "ライブビューへ";
      this.Bt_OpenCamera.UseVisualStyleBackColor = true;
      this.Bt_OpenCamera.Click += new System.EventHandler(this.button2_Click);
      // 
      // ecamExec1
      // 
      this.ecamExec1.Enabled = false;
      this.ecamExec1.Location = new System.Drawing.Point(31, 27);
      this.ecamExec1.Name = "ecamExec1";
      this.ecamExec1.Size = new System.Drawing.Size(148, 25);
      this.ecamExec1.TabIndex = 2;
      this.ecamExec1.Text = StringResolver.LookupString(1204567562);
      this.ecamExec1.UseVisualStyleBackColor = true;
      this.ecamExec1.Click += new System.EventHandler(this.button7_Click);
      // 
      // Bt_CloseCamera
      // 
      this.Bt_CloseCamera.Location = new System.Drawing.Point(71, 78);
      this.Bt_CloseCamera.Name = "Bt_CloseCamera";
      this.Bt_CloseCamera.Size = new System.Drawing.Size(148, 25);
      this.Bt_CloseCamera.TabIndex = 1;
      this.Bt_CloseCamera.Text = "リリースボタン";
      this.Bt_CloseCamera.UseVisualStyleBackColor = true;
      this.Bt_CloseCamera.Click += new System.EventHandler(this.button3_Click);
      // 
      // ecamExec2
      // 
      this.ecamExec2.Enabled = false;
      this.ecamExec2.Location = new System.Drawing.Point(31, 77);
      this.ecamExec2.Name = StringResolver.LookupString(1204567387);
      this.ecamExec2.Size = new System.Drawing.Size(148, 25);
      this.ecamExec2.TabIndex = 4;
      this.ecamExec2.Text = StringResolver.LookupString(1204567473);
      this.ecamExec2.UseVisualStyleBackColor = true;
      this.ecamExec2.Click += new System.EventHandler(this.button8_Click);
      // 
      // ecamPic1
      // 
      this.ecamPic1.Controls.Add(this.ecamExec1);
      this.ecamPic1.Controls.Add(this.ecamExec2);
      this.ecamPic1.Location = new System.Drawing.Point(40, 124);
      this.ecamPic1.Name = "ecamPic1";
      this.ecamPic1.Size = new System.Drawing.Size(200, 119);
      this.ecamPic1.TabIndex = 6;
      this.ecamPic1.TabStop = false;
      this.ecamPic1.Text = StringResolver.LookupString(1204552100);
      // 
      // ecamPic2
      // 
      this.ecamPic2.Controls.Add(this.ecamOpen1);
      this.ecamPic2.Controls.Add(this.ecamOpen2);
      this.ecamPic2.Location = new System.Drawing.Point(40, 249);
      this.ecamPic2.Name = StringResolver.LookupString(1204552120);
      this.ecamPic2.Size = new System.Drawing.Size(200, 117);
      this.ecamPic2.TabIndex = 7;
      this.ecamPic2.TabStop = false;
      this.ecamPic2.Text = StringResolver.LookupString(1204552072);
      // 
      // ecamOpen1
      // 
      this.ecamOpen1.Enabled = false;
      this.ecamOpen1.Location = new System.Drawing.Point(31, 27);
      this.ecamOpen1.Name = StringResolver.LookupString(1204567226);
      this.ecamOpen1.Size = new System.Drawing.Size(148, 25);
      this.ecamOpen1.TabIndex = 2;
      this.ecamOpen1.Text = StringResolver.LookupString(1204567562);
      this.ecamOpen1.UseVisualStyleBackColor = true;
      this.ecamOpen1.Click += new System.EventHandler(this.ecamOpen1_Click);
      // 
      // ecamOpen2
      // 
      this.ecamOpen2.Enabled = false;
      this.ecamOpen2.Location = new System.Drawing.Point(31, 77);
      this.ecamOpen2.Name = StringResolver.LookupString(1204552090);
      this.ecamOpen2.Size = new System.Drawing.Size(148, 25);
      this.ecamOpen2.TabIndex = 4;
      this.ecamOpen2.Text = StringResolver.LookupString(1204567473);
      this.ecamOpen2.UseVisualStyleBackColor = true;
      this.ecamOpen2.Click += new System.EventHandler(this.ecamOpen2_Click);
      // 
      // Bt_DateTime
      // 
      this.Bt_DateTime.Location = new System.Drawing.Point(71, 372);
      this.Bt_DateTime.Name = "Bt_DateTime";
      this.Bt_DateTime.Size = new System.Drawing.Size(148, 25);
      this.Bt_DateTime.TabIndex = 8;
      this.Bt_DateTime.Text = StringResolver.LookupString(1204567548);
      this.Bt_DateTime.UseVisualStyleBackColor = true;
      this.Bt_DateTime.Click += new System.EventHandler(this.Bt_DateTime_Click);
      // 
      // ecamTimer
      // 
      this.ecamTimer.Tick += new System.EventHandler(this.ecamTimer_Tick);
      // 
      // CameraForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(284, 409);
      this.Controls.Add(this.Bt_DateTime);
      this.Controls.Add(this.ecamPic2);
      this.Controls.Add(this.Bt_CloseCamera);
      this.Controls.Add(this.Bt_OpenCamera);
      this.Controls.Add(this.ecamPic1);
      this.Name = "CameraForm";
      this.Text = StringResolver.LookupString(1204567345);
      this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CameraForm_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CameraForm_FormClosed);
      this.Load += new System.EventHandler(this.CameraForm_Load);
      this.ecamPic1.ResumeLayout(false);
      this.ecamPic2.ResumeLayout(false);
      this.ResumeLayout(false);

	}
	#endregion
}
