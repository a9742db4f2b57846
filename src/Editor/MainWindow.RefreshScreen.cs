using System;
using System.IO;
using System.Linq;

namespace Editor
{
    public sealed partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {

        /// <summary>
        /// Create Screen Setting
        /// </summary>
        public void RefreshScreen()
        {
            DrawableElement element;
            PendingItem2 state = new PendingItem2();
            MediaKind action;
            string category;
            Marker marker = null;
            ButtonItem button;
            int markerIndex, arrowIndex;
            int firstCount = 0;
            int secondCount = 0;
            int keepIndex;
            DrawableElement cloneSource = null;

            if (!Initialized)
            {
                HoveredItem = MediaKind.Nothing;
                LastAction = MediaKind.Nothing;
                RightAction = MediaKind.Nothing;
                PendingRedo = false;
            }

            if (Category == StringResolver.LookupString(1204576433))
            {
                Diagram.Kind = MediaKind.Next;

                //Validate if result is foundz
                if (RecordNavigator.CurrentFields != null)
                {
                    if (StringResolver.LookupString(1204580518).Contains(RecordNavigator.CurrentFields[4]) || StringResolver.LookupString(1204580542).Contains(RecordNavigator.CurrentFields[4]))
                    {
                        Diagram.Kind = MediaKind.Nothing;
                    }
                }

            }

            ElementExtensions.Hide(HeaderBanner);

            if (Category == StringResolver.LookupString(1204576761))
            {
                DisplayTarget.Current.RequestUpdate();
                if (BoothScreens.bho)
                {
                    ReleaseKeyboardState();
                }
            }

            if (BoothScreens.IsEditorMode)
            {
                ElementExtensions.Hide(PageLabel);
                ElementExtensions.Hide(PageSpinner);
                ElementExtensions.Hide(OptionPanel);


                if (RecordNavigator.Records.Count > 0)
                {
                    if (Category == StringResolver.LookupString(1204576433) || Category == StringResolver.LookupString(1204576384) || Category == StringResolver.LookupString(1204576273))
                    {
                        if (RecordNavigator.Records.Count > 1)
                        {
                            PageSpinner.Maximum = RecordNavigator.Records.Count;
                            PageSpinner.Text = (RecordNavigator.CurrentIndex + 1).ToString();

                            //Show Choice
                            ElementExtensions.Show(PageLabel);
                            ElementExtensions.Show(PageSpinner);
                        }

                        RecordNavigator.LoadCurrent();

                        if (Category == StringResolver.LookupString(1204576384) || Category == StringResolver.LookupString(1204576273))
                        {
                            if (StringResolver.LookupString(1204580518).Contains(RecordNavigator.CurrentFields[4]))
                            {
                                ElementExtensions.Show(OptionPanel);
                                IsAnswerShown = (ReplayOption.IsChecked == true);
                            }


                            if (IsAnswerShown)
                            {
                                if (Category == StringResolver.LookupString(1204576384))
                                    Diagram.SetViewState(ViewState.Thank_You__Answer);
                                else
                                    Diagram.SetViewState(ViewState.Next__Answer);
                            }
                            else
                                Diagram.SetViewState(ViewState.Next__No_Answer);
                        }

                    }
                }


                if (Category == StringResolver.LookupString(1204576325))
                {
                    ConfirmButton2.Content = ThemeManager.GetLocalizedString(714);
                    ElementExtensions.Show(SkipButton);
                    ElementExtensions.Show(EmailCheck);
                    ElementExtensions.Show(PhoneCheck);
                }
                else
                {
                    ConfirmButton2.Content = ThemeManager.GetLocalizedString(702);
                    ElementExtensions.Hide(SkipButton);
                    ElementExtensions.Hide(EmailCheck);
                    ElementExtensions.Hide(PhoneCheck);
                }
            }
            else
            {
                if (Category == StringResolver.LookupString(1204576433))
                    RecordNavigator.LoadCurrent();

                IsLocked = Category == StringResolver.LookupString(1204578219) || Category == StringResolver.LookupString(1204578239) || Category == StringResolver.LookupString(1204578195);
            }


            if (Category == StringResolver.LookupString(1204576397))
            {
                if (BoothScreens.bya)
                   Diagram.Kind = MediaKind.Next;
                else
                   Diagram.Kind = MediaKind.Nothing;
            }
            else if (Category == StringResolver.LookupString(1204576480))
            {
                if (BoothScreens.byf)
                    Diagram.Kind = MediaKind.Next;
                else
                   Diagram.Kind = MediaKind.Nothing;
            }
            else if (Category == StringResolver.LookupString(1204576384))
            {
                if (IsAnswerShown)
                {
                   if (BoothScreens.byh)
                        Diagram.Kind = MediaKind.Next;
                    else
                        Diagram.Kind = MediaKind.Nothing;
                }
            }
            else if (Category == StringResolver.LookupString(1204576501))
                RepeatCount = 0;


            RecordingController.EnableFrameBitmaps = false;
            if (!BoothScreens.IsEditorMode && Timeline != null)
                Timeline.SetPercent(0);

             int index;
             FocusableItem textItem;
             string sourcePath;
             Marker foundMarker;
             VirtualKeyboard keyboard;
             string questionText;


            //%%%%%%%%%%%%% for all elements about to be created %%%%%%%%%%%%%%%
            for (index = 0; index < ItemCount; index++)
            {
                state.Index = -1;

                element = Elements[index];
                ElementExtensions.Show(element);

                state.Item = element.CommandCode;
                action = element.Kind;

                if (element is ZoomableImage)
                    RecordingController.EnableFrameBitmaps = true;
                else if (element is LeftBoundedPanel)
                    PagedView = (Command)element;
                else if (element is ArrowElement)
                    PagedView = (Command)element;
                else if (element is BannerItem)
                {
                    if (element.Slot > 1 && element.Slot < 12 && element.Slot > BoothScreens.PhotoCount + 1)
                        ElementExtensions.Hide(element);
                }
                else if (element is ImageViewer)
                {
                    if (!BoothScreens.byn)
                    {
                        ElementExtensions.Hide(element);
                    }
                }
                else if ((textItem = (element as FocusableItem)) != null)
                {
                    textItem.InputBox.IsReadOnly = false;

                    //=======================>Texts
                    if (BoothScreens.IsEditorMode)
                    {
                        element.SetText(BoothScreens.EditorSampleText);
                    }
                    else if ((int)state.Item == 201)
                    { element.SetText(BoothScreens.FirstName); }
                    else if ((int)state.Item == 204)
                    { element.SetText(BoothScreens.LastName); }
                    else if ((int)state.Item == 200)
                    { element.SetText(BoothScreens.MailAddress); }
                    else if ((int)state.Item == 205)
                    { element.SetText(string.Empty); }
                    else if ((int)state.Item == 202)
                    {
                        ResultBox = textItem.InputBox;
                        ActiveText = textItem;

                        textItem.SetMaxLines(BoothScreens.MessageLines);
                    }
                    else if ((int)state.Item == 203)
                    {
                        ActiveText = textItem;
                        textItem.SetMaxLines(BoothScreens.bms);

                    }
                    //=======================>Texts
                }
                else if ((button = element as ButtonItem) != null)
                {
                    if (Mode == 3 && button.TextIndex == 0)
                    {
                        ElementExtensions.Hide(button);
                    }
                    else if (button.TextIndex == 72)
                    {
                        if (element.Kind != MediaKind.Keep)
                        {
                            element.Kind = MediaKind.Keep;
                            for (keepIndex = 0; keepIndex < ItemCount; keepIndex++)
                            {
                                if (Elements[keepIndex] is ImageViewer && Elements[keepIndex].Kind == MediaKind.OK)
                                { Elements[keepIndex].Kind = MediaKind.Keep; break; }
                            }
                        }
                    }
                    else if (button.TextIndex == 84 || button.TextIndex == 152 || button.TextIndex == 184)
                    {
                        ActiveButton = button;
                    }
                }
                else if ((keyboard = element as VirtualKeyboard) != null)
                {
                    keyboard.ResetKeyboard();
                }


                if ((foundMarker = (element as Marker)) != null)
                {
                    marker = foundMarker;
                    if (!BoothScreens.IsDefaultLayout())
                    {
                        marker.removeTimerProperties();
                    }
                }


                if ((int)state.Item == 103)
                {
                    if (BoothScreens.PhotoCount == 1)
                    {
                        state.Index = 61;
                    }
                    else
                    {
                        state.Index = 62;
                    }
                }
                else if ((int)state.Item == 113)
                {
                    if (BoothScreens.PhotoCount == 1)
                    {
                        state.Index = 82;
                    }
                    else
                    {
                        state.Index = 136;
                    }
                }
                else if ((int)state.Item == 114)
                {
                    if (element is ButtonItem)
                    {
                        cloneSource = element;
                    }

                    if (BoothScreens.IsEditorMode)
                    {
                        element.SetText(BoothScreens.EditorSampleText);
                    }
                    else
                    {
                        textItem = element as FocusableItem;
                        if (textItem != null)
                        {
                            textItem.SetMaxLines(BoothScreens.bms);
                            textItem.InputBox.IsReadOnly = true;
                        }
                    }
                }
                else if ((int)state.Item == 319)
                {
                    ((CaptionItem)element).Items = RecordList.GetNames();
                }


                if (BoothScreens.LayoutStyle > 3)
                {
                    if (action == MediaKind.Previous_Item || action == MediaKind.Next_Item)
                    {
                        ElementExtensions.Hide(element);
                    }
                }


                //button set
                if (action == MediaKind.Cancel)
                {
                    if (!Diagram.IsBorderEnabled && (int)element.CommandCode != -1) { ElementExtensions.Hide(element); }

                }
                else if (action == MediaKind.Back)
                {
                    if (!Diagram.IsAnimated && (int)element.CommandCode != -1) { ElementExtensions.Hide(element); }
                }
                else if (action == MediaKind.Next)
                {
                    
                    if (!Diagram.IsPreviewEnabled && (int)element.CommandCode != -1) { ElementExtensions.Hide(element); }
                }
                else if (action == MediaKind.OK)
                {
                    if (!Diagram.IsShadowEnabled && (int)element.CommandCode != -1) { ElementExtensions.Hide(element); }
                }

                category = Category;

                if (category == StringResolver.LookupString(1204576344))
                {
                    if ((int)state.Item == 8)
                    {
                        firstCount++;
                        if (firstCount > BoothScreens.bon)
                            ElementExtensions.Hide(element);
                    }
                    else if ((int)state.Item == 117)
                    {
                        secondCount++;
                        if (secondCount > BoothScreens.bon)
                            ElementExtensions.Hide(element);
                    }
                }
                else if (category == StringResolver.LookupString(1204576550))
                {
                    if ((int)state.Item == 5)
                    {
                        firstCount++;
                        if (firstCount > BoothScreens.boi)
                            ElementExtensions.Hide(element);
                    }
                    else if ((int)state.Item == 112)
                    {
                        secondCount++;
                        if (secondCount > BoothScreens.boi)
                            ElementExtensions.Hide(element);
                    }
                }
                else if (category == StringResolver.LookupString(1204576723))
                {
                    if (!BoothScreens.boa)
                    {
                        if ((int)state.Item == 107 || (int)state.Item == 201)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }

                    if (!BoothScreens.bob)
                    {
                        if ((int)state.Item == 111 || (int)state.Item == 204)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }

                    if (!BoothScreens.boc)
                    {
                        if ((int)state.Item == 106 || (int)state.Item == 200)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204576567))
                {
                    if (BoothScreens.IsSingleModeActive() ||
                        (!BoothScreens.IsSingleModeActive() && AllowAll))
                    {
                        if ((int)state.Item == 1)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 102) ElementExtensions.Hide(element);
                        else if ((int)state.Item == 2)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 103) ElementExtensions.Hide(element);
                        else if ((int)state.Item == 3)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 104) ElementExtensions.Hide(element);
                        else if ((int)state.Item == 4)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 105) ElementExtensions.Hide(element);
                        else if ((int)state.Item == 6)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 115) ElementExtensions.Hide(element);

                        if (BoothScreens.IsSingleModeActive())
                        {
                            if (BoothScreens.IsFirstModeOnly() || BoothScreens.IsFifthModeOnly())
                            {
                                AdvanceState(0, ref state);
                            }
                            else if (BoothScreens.IsSecondModeOnly())
                            {
                                AdvanceState(1, ref state);
                            }
                            else if (BoothScreens.IsThirdModeOnly())
                            {
                                AdvanceState(2, ref state);
                            }
                            else
                            {
                                AdvanceState(3, ref state);
                            }
                        }
                        else if (BoothScreens.IsEditorMode)
                        {
                            //Photobooth Mode
                            if (Items[0] == MediaKind.Video || Items[0] == MediaKind.Karaoke)
                            {
                                AdvanceState(0, ref state);
                            }
                            else if (Items[0] == MediaKind.Photo)
                            {
                                AdvanceState(1, ref state);
                            }
                            else if (Items[0] == MediaKind.Message)
                            {
                                AdvanceState(2, ref state);
                            }
                            else
                            {
                                AdvanceState(3, ref state);
                            }
                        }
                        else
                        {
                            if (CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke)
                            {
                                AdvanceState(0, ref state);
                            }
                            else if (CurrentKind == MediaKind.Photo)
                            {
                                AdvanceState(1, ref state);
                            }
                            else if (CurrentKind == MediaKind.Message)
                            {
                                AdvanceState(2, ref state);
                            }
                            else
                            {
                                AdvanceState(3, ref state);
                            }
                        }
                    }
                    else
                    {
                        if (!BoothScreens.VideosEnabled)
                        {
                            if ((int)state.Item == 1)
                                ElementExtensions.Hide(element);
                            else if ((int)state.Item == 102) ElementExtensions.Hide(element);
                        }
                        if (!BoothScreens.PhotosEnabled)
                        {
                            if ((int)state.Item == 2)
                                ElementExtensions.Hide(element);
                            else if ((int)state.Item == 103) ElementExtensions.Hide(element);
                        }
                        if (!BoothScreens.MessagesEnabled)
                        {
                            if ((int)state.Item == 3)
                                ElementExtensions.Hide(element);
                            else if ((int)state.Item == 104) ElementExtensions.Hide(element);
                        }
                        if (!BoothScreens.AudioEnabled)
                        {
                            if ((int)state.Item == 4)
                                ElementExtensions.Hide(element);
                            else if ((int)state.Item == 105) ElementExtensions.Hide(element);
                        }
                        if (!BoothScreens.GifsEnabled)
                        {
                            if ((int)state.Item == 6)
                                ElementExtensions.Hide(element);
                            else if ((int)state.Item == 115) ElementExtensions.Hide(element);
                        }

                        if ((int)state.Item == 101)
                        {
                            state.Index = 6;
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204576526))
                {
                    if ((int)state.Item == 314)
                    {
                        PagedView = (Command)element;
                        PagedView.SetItems(BoothScreens.BackgroundFiles, false);
                    }

                    if (BoothScreens.LayoutStyle > 3)
                    {
                        if (action == MediaKind.Previous_Item || action == MediaKind.Next_Item)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204576615))
                {
                    if ((int)state.Item == 315)
                    {
                        PagedView = (Command)element;
                        PagedView.SetItems(BoothScreens.PhotoOverlays, false);

                    }

                    if (BoothScreens.LayoutStyle > 3)
                    {
                        if (action == MediaKind.Previous_Item || action == MediaKind.Next_Item)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204576636))
                {
                    if ((int)state.Item == 316)
                    {
                        PagedView = (Command)element;
                    }

                    if (BoothScreens.LayoutStyle > 3)
                    {
                        if (action == MediaKind.Previous_Item || action == MediaKind.Next_Item)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204576501))
                {
                    if ((int)state.Item == 318)
                    {
                        PagedView = (Command)element;
                    }
                }
                else if (category == StringResolver.LookupString(1204576433))
                {
                    if ((int)state.Item == 109)
                    {                            
                        if (StringResolver.LookupString(1204580518).Contains(RecordNavigator.CurrentFields[4]) || StringResolver.LookupString(1204580542).Contains(RecordNavigator.CurrentFields[4]))
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (IsAnswerShown)
                        {
                            state.Index = 42;
                        }
                        else
                        {
                            state.Index = 111;
                        }
                    }
                    else if ((int)state.Item == 105)
                    {
                        if (StringResolver.LookupString(1204580598).Contains(RecordNavigator.CurrentFields[3]))
                        {
                            ElementExtensions.Hide(element);
                        }
                        else
                        {
                            element.SetText(RecordNavigator.CurrentFields[1]);
                        }
                    }
                    else if ((int)state.Item == 310)
                    {
                        if (StringResolver.LookupString(1204580490).Contains(RecordNavigator.CurrentFields[3]))
                        {
                            element.Release();

                            ElementExtensions.Hide(element);
                        }
                        else
                        {
                            sourcePath = RecordNavigator.CurrentFields[2];

                            if (!File.Exists(sourcePath))
                                sourcePath = BoothScreens.MissingMediaFile;

                            ((MediaPreviewControl)element).LoadSource(sourcePath);
                        }
                    }

                    if (action == MediaKind.Skip)
                    {
                        if (RecordNavigator.CurrentFields[7] == StringResolver.LookupString(1204580558))
                            ElementExtensions.Hide(element);
                    }
                    else if (action == MediaKind.Video_Answer || action == MediaKind.Text_Answer)
                    {
                        if (!StringResolver.LookupString(1204580518).Contains(RecordNavigator.CurrentFields[4]))
                            ElementExtensions.Hide(element);
                    }

                    if ((int)state.Item == 7 || (int)state.Item == 116)
                    {
                        if (StringResolver.LookupString(1204580542).Contains(RecordNavigator.CurrentFields[4]))
                        {
                            if ((int)action > 40 + RecordNavigator.ContentLines.Count() - 1)
                            {
                                ElementExtensions.Hide(element);
                            }
                            else if ((int)state.Item == 116)
                            {
                                questionText = RecordNavigator.ContentLines[(int)action - 40];
                                element.SetText(questionText.Replace(StringResolver.LookupString(1204580669), string.Empty));
                            }
                        }
                        else
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204576397))
                {
                    if (element is Arrow2)
                    {
                        ((Arrow2)element).SetStartCount(BoothScreens.TimerSeconds);
                    }
                    else if (element is LeftBoundedPanel)
                    {
                        DisplayTarget.Current.IsHidden = true;
                    }
                    else
                    {
                        ApplyAnswer(element, BoothScreens.bya);
                    }
                }
                else if (category == StringResolver.LookupString(1204576480))
                {
                    if ((int)state.Item == 317 && ExtraText != string.Empty)
                    {
                        element.ExtraText = ExtraText;
                    }
                    ApplyAnswer(element, BoothScreens.byf);
                }
                else if (category == StringResolver.LookupString(1204576384))
                {
                    if ((int)state.Item == 105)
                    {
                        if (StringResolver.LookupString(1204580598).Contains(RecordNavigator.CurrentFields[3]))
                        {
                            ElementExtensions.Hide(element);
                        }
                        else
                        {
                            element.SetText(RecordNavigator.CurrentFields[1]);
                        }
                    }

                    if (IsAnswerShown)
                    {
                        ApplyAnswer(element, BoothScreens.byh);

                        if ((int)state.Item == 401)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if ((int)state.Item == 203)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if ((int)state.Item == 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if ((int)state.Item == 300)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if ((int)state.Item == 301)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else
                    {
                        if ((int)state.Item == 400)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204576457))
                {
                    if (!BoothScreens.bzt)
                    {
                        if ((int)state.Item == 107)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 201)
                            ElementExtensions.Hide(element);
                    }

                    if (!BoothScreens.bzu)
                    {
                        if ((int)state.Item == 111)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 204)
                            ElementExtensions.Hide(element);
                    }
                }
                else if (category == StringResolver.LookupString(1204576476))
                {
                    if (!BoothScreens.cak || CurrentPage == BoothScreens.cap + 1 || Mode == 3)
                    {
                        if (action == MediaKind.Redo)
                            ElementExtensions.Hide(element);
                        else if (action == MediaKind.Keep)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 300)
                            ElementExtensions.Hide(element);
                    }
                    else
                        PendingRedo = true;
                }
                else if (category == StringResolver.LookupString(1204576355))
                {
                    if (!BoothScreens.cao || CurrentPage == BoothScreens.cat + 1)
                    {
                        if (action == MediaKind.Redo)
                            ElementExtensions.Hide(element);
                        else if (action == MediaKind.Keep)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 300)
                            ElementExtensions.Hide(element);
                    }
                    else
                        PendingRedo = true;
                }
                else if (category == StringResolver.LookupString(1204576301))
                {
                    if (!BoothScreens.cal || CurrentPage == BoothScreens.caq + 1 || Mode == 3)
                    {
                        if (action == MediaKind.Redo)
                            ElementExtensions.Hide(element);
                        else if (action == MediaKind.Keep)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 300)
                            ElementExtensions.Hide(element);
                    }
                    else
                        PendingRedo = true;
                }
                else if (category == StringResolver.LookupString(1204576318))
                {
                    if ((int)state.Item == 108)
                    {
                        if (element is ButtonItem)
                        {
                            cloneSource = element;
                        }

                        if (BoothScreens.IsEditorMode)
                        {
                            element.SetText(BoothScreens.EditorSampleText);
                        }
                        else
                        {
                            textItem = element as FocusableItem;
                            if (textItem != null)
                            {
                                textItem.SetMaxLines(BoothScreens.MessageLines);
                                textItem.InputBox.IsReadOnly = true;
                            }
                        }
                    }

                    if (!BoothScreens.cam || CurrentPage == BoothScreens.car + 1)
                    {
                        if (action == MediaKind.Redo)
                            ElementExtensions.Hide(element);
                        else if (action == MediaKind.Keep)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 300)
                            ElementExtensions.Hide(element);
                    }
                    else
                        PendingRedo = true;
                }
                else if (category == StringResolver.LookupString(1204576273))
                {
                    if (IsAnswerShown)
                    {
                        if ((int)state.Item == 114)
                            ElementExtensions.Hide(element);
                    }
                    else if ((int)state.Item == 311)
                    {
                        element.LoadSource(string.Empty);
                        ElementExtensions.Hide(element);
                    }

                    if (!BoothScreens.can || CurrentPage == BoothScreens.cas + 1)
                    {
                        if (action == MediaKind.Redo)
                            ElementExtensions.Hide(element);
                        else if (action == MediaKind.Keep)
                            ElementExtensions.Hide(element);
                        else if ((int)state.Item == 300)
                            ElementExtensions.Hide(element);
                    }
                    else
                        PendingRedo = true;
                }
                else if (category == StringResolver.LookupString(1204578219))
                {
                    if (action == MediaKind.MailOption)
                    {
                        if (!BoothScreens.VideoMailLimitEnabled)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (!BoothScreens.IsEditorMode && BoothScreens.VideoMailLimitEnabled && MailCountA == BoothScreens.VideoMailLimit && BoothScreens.VideoMailLimit != 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else if (action == MediaKind.SendToPhoneOption)
                    {
                        if (!BoothScreens.VideoPhoneLimitEnabled)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (!BoothScreens.IsEditorMode && BoothScreens.VideoPhoneLimitEnabled && PhoneCountA == BoothScreens.VideoPhoneLimit && BoothScreens.VideoPhoneLimit != 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else if (action == MediaKind.Facebook || action == MediaKind.Twitter)
                    {
                        ElementExtensions.Hide(element);
                    }
                }
                else if (category == StringResolver.LookupString(1204578239))
                {
                    if (action == MediaKind.Print)
                    {
                        if (!BoothScreens.PhotoCountLimitEnabled)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (!BoothScreens.IsEditorMode && BoothScreens.PhotoCountLimitEnabled && PhotoIndex == BoothScreens.PhotoCountLimit && BoothScreens.PhotoCountLimit != 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else if (action == MediaKind.MailOption)
                    {
                        if (!BoothScreens.PhotoMailLimitEnabled)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (!BoothScreens.IsEditorMode && BoothScreens.PhotoMailLimitEnabled && MailCountB == BoothScreens.PhotoMailLimit && BoothScreens.PhotoMailLimit != 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else if (action == MediaKind.SendToPhoneOption)
                    {
                        if (!BoothScreens.PhotoPhoneLimitEnabled)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (!BoothScreens.IsEditorMode && BoothScreens.PhotoPhoneLimitEnabled && PhoneCountB == BoothScreens.PhotoPhoneLimit && BoothScreens.PhotoPhoneLimit != 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else if (action == MediaKind.Facebook || action == MediaKind.Twitter)
                    {
                        ElementExtensions.Hide(element);
                    }
                }
                else if (category == StringResolver.LookupString(1204578195))
                {
                    if ((int)state.Item == 108)
                    {
                        if (element is ButtonItem)
                        {
                            cloneSource = element;
                        }

                        if (BoothScreens.IsEditorMode)
                        {
                            element.SetText(BoothScreens.EditorSampleText);
                        }
                        else
                        {
                            textItem = element as FocusableItem;
                            if (textItem != null)
                            {
                                textItem.SetMaxLines(BoothScreens.MessageLines);
                                textItem.InputBox.IsReadOnly = true;
                            }
                        }
                    }

                    if (action == MediaKind.MailOption)
                    {
                        if (!BoothScreens.MessageMailLimitEnabled)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (!BoothScreens.IsEditorMode && BoothScreens.MessageMailLimitEnabled && MailCountC == BoothScreens.MessageMailLimit && BoothScreens.MessageMailLimit != 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else if (action == MediaKind.SendToPhoneOption)
                    {
                        if (!BoothScreens.MessageStepLimitEnabled)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (!BoothScreens.IsEditorMode && BoothScreens.MessageStepLimitEnabled && MessageStep == BoothScreens.MessageStepLimit && BoothScreens.MessageStepLimit != 0)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                    else if (action == MediaKind.Facebook || action == MediaKind.Twitter)
                    {
                        ElementExtensions.Hide(element);
                    }
                }
                else if (category == StringResolver.LookupString(1204578301))
                {
                    if (!BoothScreens.IsEditorMode && ((CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke) && BoothScreens.VideoMailMode == 3
                        ||
                        CurrentKind == MediaKind.Photo && BoothScreens.PhotoMailMode == 3
                        ||
                        CurrentKind == MediaKind.Message && BoothScreens.MessageMailMode == 3))
                    {
                        button = element as ButtonItem;
                        if (button != null && button.TextIndex == 152)
                        {
                            state.Index = 178;
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204578271))
                {
                    if (!BoothScreens.IsEditorMode && ((CurrentKind == MediaKind.Video || CurrentKind == MediaKind.Karaoke) && BoothScreens.VideoUploadMode == 3
                        ||
                        CurrentKind == MediaKind.Photo && BoothScreens.PhotoUploadMode == 3
                        ||
                        CurrentKind == MediaKind.Message && BoothScreens.MessageUploadMode == 3))
                    {
                        button = element as ButtonItem;
                        if (button != null && button.TextIndex == 184)
                        {
                            state.Index = 178;
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204578099))
                {
                    if (!(BoothScreens.IsPhotoModeActive() && BoothScreens.bxf))
                    {
                        if ((int)state.Item == 110)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (action == MediaKind.No)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if (action == MediaKind.Yes)
                        {
                            ElementExtensions.Hide(element);
                        }
                        else if ((int)state.Item == 300)
                        {
                            ElementExtensions.Hide(element);
                        }
                    }
                }
                else if (category == StringResolver.LookupString(1204578149))
                {
                    if (!BoothScreens.IsEditorMode)
                    {
                        button = element as ButtonItem;
                        if (button != null && button.TextIndex == 85)
                        {
                            state.Index = PendingCode;
                        }
                    }
                }

                if (state.Index > -1)
                {
                    //modify background
                    ((ButtonItem)element).TextIndex = state.Index;
                    element.SetText(string.Empty);
                }
            }


            if (!BoothScreens.IsEditorMode && RecordingController.EnableFrameBitmaps)
            {
                BuildRegions();
            }

            if (cloneSource != null)
            {
                this.CloneItem(cloneSource);
            }


            if (marker != null)
            {
                marker._kernelList.Clear();
                for (markerIndex = 0; markerIndex < ItemCount; markerIndex++)
                {
                    if (Elements[markerIndex].Mode == LayoutMode.Button
                        && Elements[markerIndex].Kind != 0
                        && Elements[markerIndex].IsVisible)
                    {
                        marker._kernelList.Add(Elements[markerIndex]);
                    }
                }
                if (marker._kernelList.Count == 0)
                {
                    marker._timerMaster.Stop();
                    marker.removeTimerProperties();
                }
            }


            if (PagedView != null)
            {
                for (arrowIndex = 0; arrowIndex < ItemCount; arrowIndex++)
                {
                    //Hide [<<] [>>]arrows
                    if (Elements[arrowIndex].IsVisible)
                    {
                        if (Elements[arrowIndex].Kind == MediaKind.More
                            || Elements[arrowIndex].Kind == MediaKind.Previous)
                        {
                            if (PagedView.RowCount() * PagedView.ColumnCount() >= PagedView.Items.Count)
                            {
                                ElementExtensions.Hide(Elements[arrowIndex]);
                            }
                        }
                    }
                }
            }



            if (!BoothScreens.IsEditorMode)
            {
                if (BoothScreens.IsLicensedFor(3, false, true))
                {
                    for (int filterIndex = 0; filterIndex < ItemCount; filterIndex++)
                    {
                        if (!Elements[filterIndex].ShowForVideo && CurrentKind == MediaKind.Video)
                        {
                            ElementExtensions.Hide(Elements[filterIndex]);
                        }
                        if (Elements[filterIndex].UseNameFilter)
                        {
                            if (Elements[filterIndex].NameFilter != string.Empty)
                            {
                                if (!BoothScreens.IsIgnoredName(Elements[filterIndex].NameFilter))
                                {
                                    ElementExtensions.Hide(Elements[filterIndex]);
                                }
                            }
                        }
                        else if (CurrentKind == MediaKind.Photo)
                        {
                            ElementExtensions.Hide(Elements[filterIndex]);
                        }
                        if (!Elements[filterIndex].ShowForMessage && CurrentKind == MediaKind.Message)
                        {
                            ElementExtensions.Hide(Elements[filterIndex]);
                        }
                        if (!Elements[filterIndex].ShowForQuestion && CurrentKind == MediaKind.Question)
                        {
                            ElementExtensions.Hide(Elements[filterIndex]);
                        }
                        if (!Elements[filterIndex].ShowForKaraoke && CurrentKind == MediaKind.Karaoke)
                        {
                            ElementExtensions.Hide(Elements[filterIndex]);
                        }
                    }
                }

                IdleTimer2.Start();
            }
            
        }

        private void ApplyAnswer(DrawableElement widget, bool booleanCondition)
        {
            ButtonItem button = widget as ButtonItem;
            if (button != null)
            {
                if (button.TextIndex == 54)
                {
                    PendingItem = widget;
                    PendingFlag = booleanCondition;
                    if (!booleanCondition || BoothScreens.bxm > 0)
                    {
                        ElementExtensions.Hide(widget);
                    }
                }
            }
        }

        private void OnIdleTick(object sender, EventArgs args)
        {
            ExitTimer.Stop();
        }


        private void OnDelayTick(object sender, EventArgs args)
        {
            DelayTimer.Stop();
            if (RetryPending)
            {
                RetryPending = false;
                DelayTimer.Interval = TimeSpan.FromSeconds(0.15);
                FlashSurface();
                DelayTimer.Start();
            }
            else
                ElementExtensions.Hide(HeaderBanner);
        }



    }
}
