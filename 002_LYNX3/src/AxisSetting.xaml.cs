/*
 * Edits four axis values (two sensitivities and two deadbands) and a response mode for four
 * presets, keeping one AxisValues object per preset in the Tag of that preset's radio button.
 * m_current is set to the checked preset's Tag object itself, so slider and mode handlers change
 * that preset's values in place and the edits stay with it when the user switches presets. Two
 * dictionaries hold detached copies: m_savedValues, filled by SaveCurrentValues, and
 * m_defaultValues, filled by SetDefaultValues; the Reset methods put fresh clones of them back
 * into the Tags. After each change, UpdateApplyStatus enables the Apply button while any preset
 * differs from its saved copy or the selected preset is not the loaded one. ResetToDefaults reads
 * m_defaultValues and Reset reads m_savedValues, so SetDefaultValues and SaveCurrentValues must
 * have run before those calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media;
using Saitek.Branding.Mainstream;

namespace LYNX3
{
    /// <summary>
    /// AxisSetting is a composite control consisting of axis sensitivity/deadband
    /// and mode selection.
    /// </summary>
    public partial class AxisSetting : UserControl
    {
        // preset enumeration.  This should match the radio button names used in GUI
        public enum Preset {Fps, Racing, Arcade, Custom, NotSelected};

        /// <summary>
        /// Raised by Apply with this control as sender and null in place of an EventArgs instance.
        /// </summary>
        public event EventHandler<EventArgs> ApplyClicked;
        /// <summary>
        /// These four events pass subscriptions straight to the sliders' own ValueChanged events,
        /// so outside handlers run alongside the internal handlers attached in the constructor.
        /// </summary>
        public event RoutedEventHandler Sensitivity1ValueChanged
        {
            add { w_sensitivity1.ValueChanged += value; }
            remove { w_sensitivity1.ValueChanged -= value; }
        }
        public event RoutedEventHandler Sensitivity2ValueChanged
        {
            add { w_sensitivity2.ValueChanged += value; }
            remove { w_sensitivity2.ValueChanged -= value; }
        }
        public event RoutedEventHandler Deadband1ValueChanged
        {
            add { w_deadband1.ValueChanged += value; }
            remove { w_deadband1.ValueChanged -= value; }
        }
        public event RoutedEventHandler Deadband2ValueChanged
        {
            add { w_deadband2.ValueChanged += value; }
            remove { w_deadband2.ValueChanged -= value; }
        }

        /// <summary>
        /// The object being edited is the checked preset's Tag object itself, not a copy, so each
        /// handler write lands in that preset. It is null until a preset with values is shown.
        /// </summary>
        private AxisValues m_current;
        /// <summary>
        /// Preset marked with the glow effect as the one in use; NotSelected means no button is
        /// marked.
        /// </summary>
        private Preset m_loaded = Preset.NotSelected;
        /// <summary>
        /// A black glow with zero depth and a blur of 20, shared by whichever preset button is
        /// loaded.
        /// </summary>
        private DropShadowEffect m_loadedEffect;
        /// <summary>
        /// Detached copies per preset, used by Reset, ResetAll and UpdateApplyStatus. The
        /// constructor sets each entry to null, and SaveCurrentValues replaces them.
        /// </summary>
        private Dictionary<Preset, AxisValues> m_savedValues = new Dictionary<Preset, AxisValues>();
        /// <summary>
        /// Values passed to SetDefaultValues. Resets only ever clone them, so this control never
        /// edits the stored objects.
        /// </summary>
        private Dictionary<Preset, AxisValues> m_defaultValues = new Dictionary<Preset, AxisValues>();

        public AxisSetting()
        {
            InitializeComponent();

            m_loadedEffect = new DropShadowEffect();
            m_loadedEffect.Color = new Color() { A = 255, R = 0, G = 0, B = 0 };
            m_loadedEffect.ShadowDepth = 0;
            m_loadedEffect.BlurRadius = 20;

            // Internal handlers copy each slider change into m_current.
            w_sensitivity1.ValueChanged += Event_Sensitivity1_ValueChanged;
            w_sensitivity2.ValueChanged += Event_Sensitivity2_ValueChanged;
            w_deadband1.ValueChanged += Event_Deadband1_ValueChanged;
            w_deadband2.ValueChanged += Event_Deadband2_ValueChanged;
            // Each mode radio carries its response enum in Tag, which the shared click handler
            // casts back.
            w_modeNormal.Tag = AxisValues.Response.Normal;
            w_modeTwitch.Tag = AxisValues.Response.Twitch;
            w_modePrecision.Tag = AxisValues.Response.Precision;

            // Click comes from the user, not from code that sets IsChecked, so UpdateUi can check
            // a mode radio without writing the mode back.
            w_modeNormal.Click     += Event_ResponseModeChanged_Event;
            w_modeTwitch.Click     += Event_ResponseModeChanged_Event;
            w_modePrecision.Click  += Event_ResponseModeChanged_Event;

            // initialize defaults
            m_savedValues[Preset.Fps]     = null;
            m_savedValues[Preset.Racing]  = null;
            m_savedValues[Preset.Arcade]  = null;
            m_savedValues[Preset.Custom]  = null;
        }

        /// <summary>
        /// Mirrors the Apply button, which UpdateApplyStatus enables while anything is unsaved.
        /// </summary>
        public bool IsApplyNeeded 
        {
            get { return w_apply.IsEnabled; }
        }

        public LabeledSlider Sensitivity1
        {
            get { return w_sensitivity1; }
        }

        public LabeledSlider Sensitivity2
        {
            get { return w_sensitivity2; }
        }

        public LabeledSlider Deadband1
        {
            get { return w_deadband1; }
        }
        public LabeledSlider Deadband2
        {
            get { return w_deadband2; }
        }

        // The Axis Values assiciated with the 'fps' preset
        public AxisValues Fps
        {
            // Returns null if the Tag holds no AxisValues. The setter goes through SetAxisValues,
            // so assigning the checked preset also refreshes the sliders.
            get {return w_presetFps.Tag as AxisValues;}
            set {SetAxisValues(w_presetFps, value);}
        }

        // The Axis Values assiciated with the 'racing' preset
        public AxisValues Racing
        {
            get {return w_presetRacing.Tag as AxisValues;}
            set {SetAxisValues(w_presetRacing, value);}
        }

        // The Axis Values assiciated with the 'arcade' preset
        public AxisValues Arcade
        {
            get {return w_presetArcade.Tag as AxisValues;}
            set {SetAxisValues(w_presetArcade, value);}
        }

        // The Axis Values assiciated with the 'custom' preset
        public AxisValues Custom
        {
            get { return w_presetCustom.Tag as AxisValues; }
            set { SetAxisValues(w_presetCustom, value); }
        }

        public Preset SelectedPreset
        {
            // Reports the first checked radio in the order Fps, Racing, Arcade, Custom, or
            // NotSelected if none is checked.
            get { return GetSelectedPresetEnum(); }
            set
            {
                // Checking one radio unchecks the others in its group. NotSelected matches no case
                // and leaves the selection as it is.
                switch (value)
                {
                    case Preset.Fps: w_presetFps.IsChecked = true; break;
                    case Preset.Racing: w_presetRacing.IsChecked = true; break;
                    case Preset.Arcade: w_presetArcade.IsChecked = true; break;
                    case Preset.Custom: w_presetCustom.IsChecked = true; break;
                }
            }
        }

        // This indicates the preset that is in use on the button.  This is differnet from
        // the "currently selected" preset in that the selected preset might be dirty.
        public Preset LoadedPreset
        {
            get { return m_loaded; }
            set
            {
                // remove dropshadow effect from previously assigned preset
                switch (m_loaded)
                {
                    // ClearValue removes the locally set Effect, so the button falls back to any
                    // style value rather than to an explicit null.
                    case Preset.Fps:     w_presetFps.ClearValue(UIElement.EffectProperty); break;
                    case Preset.Racing:  w_presetRacing.ClearValue(UIElement.EffectProperty); break;
                    case Preset.Arcade:  w_presetArcade.ClearValue(UIElement.EffectProperty); break;
                    case Preset.Custom:  w_presetCustom.ClearValue(UIElement.EffectProperty); break;
                }

                // NotSelected matches no case, so assigning it only removes the glow from the
                // previous button.
                switch (value)
                {
                    case Preset.Fps: 
                        w_presetFps.Effect = m_loadedEffect;
                        break;
                    case Preset.Racing: 
                        w_presetRacing.Effect = m_loadedEffect;
                        break;
                    case Preset.Arcade: 
                        w_presetArcade.Effect = m_loadedEffect;
                        break;
                    case Preset.Custom: 
                        w_presetCustom.Effect = m_loadedEffect;
                        break;
                }

                // Stored last so that the next assignment knows which button to clear.
                m_loaded = value;
            }
        }

        /// <summary>
        /// Radio buttons with the same GroupName exclude each other, so the caller's names decide
        /// which preset and mode buttons form one choice.
        /// </summary>
        public void SetDefaultValues(AxisValues fps, AxisValues racing, AxisValues arcade, AxisValues custom, string presetGroupName, string modeGroupName)
        {
            // The four objects are stored by reference, and every later reset clones them.
            m_defaultValues[Preset.Fps]     = fps;
            m_defaultValues[Preset.Racing]  = racing;
            m_defaultValues[Preset.Arcade]  = arcade;
            m_defaultValues[Preset.Custom]  = custom;

            w_presetFps.GroupName = presetGroupName;
            w_presetRacing.GroupName = presetGroupName;
            w_presetArcade.GroupName = presetGroupName;
            w_presetCustom.GroupName = presetGroupName;

            w_modeNormal.GroupName = modeGroupName;
            w_modeTwitch.GroupName = modeGroupName;
            w_modePrecision.GroupName = modeGroupName;

            // once defaults are set, assign them
            SelectedPreset = Preset.Fps;

            // ResetToDefaults then selects Custom and loads every preset's defaults into the Tags,
            // so Custom is the preset shown afterwards.
            ResetToDefaults();
        }

        public void ApplyLocalizationStrings()
        {
            // Each label is shown upper-cased using the current culture.
            w_apply.Content                 = ProfileEditorForms.Localize.Apply.ToUpper();
            w_reset.Content                 = ProfileEditorForms.Localize.Reset.ToUpper();
            w_presetsTitle.Content          = ProfileEditorForms.Localize.Presets.ToUpper();
            w_presetFps.Content             = ProfileEditorForms.Localize.FPS.ToUpper();
            w_presetRacing.Content          = ProfileEditorForms.Localize.Racing.ToUpper();
            w_presetArcade.Content          = ProfileEditorForms.Localize.Arcade.ToUpper();
            w_presetCustom.Content          = ProfileEditorForms.Localize.Custom.ToUpper();
            w_responseModeTitle.Content     = ProfileEditorForms.Localize.ResponseMode.ToUpper();
            w_modeNormal.Content            = ProfileEditorForms.Localize.Normal.ToUpper();
            w_modeTwitch.Content            = ProfileEditorForms.Localize.Twitch.ToUpper();
            w_modePrecision.Content         = ProfileEditorForms.Localize.Precision.ToUpper();
        }

        public void Apply()
        {
            // this _could_ send the device settings to hid, if necessary
            // it doesn't at the moment.
            if (ApplyClicked != null)
            {
                ApplyClicked(this, null);
            }
        }

        public void Reset()
        {
            // Replaces only the displayed preset's values with a clone of its saved copy, which
            // discards its unapplied edits. This throws if SaveCurrentValues has not yet replaced
            // the null entries.
            Reset(GetSelectedPresetEnum(), m_savedValues);

            // the 'Reset' should only reset the selection currently displayed.
            // afterwards, go back to the preset that is loaded.
            SelectedPreset = LoadedPreset;
        }

        /// <summary>
        /// Puts a fresh clone of values[valueSet] into that preset's Tag, so later edits never
        /// touch the source dictionary. NotSelected matches no case, reads nothing and leaves
        /// toDisplay null.
        /// </summary>
        public void Reset(Preset valueSet, Dictionary<Preset, AxisValues> values)
        {
            AxisValues toDisplay = null;
            switch (valueSet)
            {
                case Preset.Fps:     toDisplay = values[valueSet].Clone(); w_presetFps.Tag = toDisplay; break;
                case Preset.Racing:  toDisplay = values[valueSet].Clone(); w_presetRacing.Tag = toDisplay; break;
                case Preset.Arcade:  toDisplay = values[valueSet].Clone(); w_presetArcade.Tag = toDisplay; break;
                case Preset.Custom:  toDisplay = values[valueSet].Clone(); w_presetCustom.Tag = toDisplay; break;
            }

            // if this preset was currently selected, update the UI to match
            if (GetSelectedPresetEnum() == valueSet)
            {
                // The new clone becomes the edited object, which keeps m_current and the checked
                // Tag the same object. For NotSelected this happens only when no preset is
                // checked; m_current then becomes null and UpdateUi does nothing.
                m_current = toDisplay;
                UpdateUi();
            }
        }

        public void ResetAll()
        {
            // reset all radio button sets
            foreach (Preset set in Enum.GetValues(typeof(Preset)))
            {
                // Enum.GetValues also yields NotSelected, which Reset passes over unless no preset
                // is checked.
                Reset(set, m_savedValues);
            }
        }

        public void ResetToDefaults()
        {
            // reset to 'Custom' in case the user isn't able to visually see what the defaults
            // are.
            SelectedPreset = Preset.Custom;

            // now reset all presets to their defaults
            foreach (Preset set in Enum.GetValues(typeof(Preset)))
            {
                // Because Custom was selected first, the Custom pass of this loop refreshes the
                // sliders with Custom's defaults.
                Reset(set, m_defaultValues);
            }
        }

        public void SaveCurrentValues()
        {
            // Clearing and refilling leaves four clones detached from the Tags. Each of the four
            // preset Tags must hold values here, or Clone is called on null.
            m_savedValues.Clear();
            m_savedValues[Preset.Fps]       = Fps.Clone();
            m_savedValues[Preset.Racing]    = Racing.Clone();
            m_savedValues[Preset.Arcade]    = Arcade.Clone();
            m_savedValues[Preset.Custom]    = Custom.Clone();

            // Recomputes the Apply state against the new saved copies.
            UpdateApplyStatus();
        }

        /// <summary>
        /// Pushes m_current into the sliders and mode radios. It does nothing while m_current is
        /// null.
        /// </summary>
        private void UpdateUi()
        {
            if (m_current == null)
            {
                return;
            }

            // clone the values to prevent live changes to visual response
            // that may have inadvertently assigned to the Tag field in
            // the radio buttons.
            AxisValues clone = m_current.Clone();

            w_sensitivity1.Value    = clone.Sensitivity1;
            w_sensitivity2.Value    = clone.Sensitivity2;
            w_deadband1.Value       = clone.Deadband1;
            w_deadband2.Value       = clone.Deadband2;

            // A mode outside these three cases leaves the mode radios as they were.
            switch (m_current.ResponseMode)
            {
                case AxisValues.Response.Normal:    w_modeNormal.IsChecked = true; break;
                case AxisValues.Response.Precision: w_modePrecision.IsChecked = true; break;
                case AxisValues.Response.Twitch:    w_modeTwitch.IsChecked = true; break;
            }

            UpdateApplyStatus();
        }

        /// <summary>
        /// Apply is enabled if any preset's Tag != its saved copy, as decided by the != operator on
        /// AxisValues, or if another preset is selected than the loaded one. For example, Racing
        /// shown while Fps glows counts as dirty.
        /// </summary>
        private void UpdateApplyStatus()
        {
            // begin with 'dirty' = false
            bool dirty = false;

            // if a preset's values differ from the saved
            // values, that means that the values have
            // changed.  Flag it and assign to the 'dirty' variable
            if (Fps != m_savedValues[Preset.Fps])
            {
                dirty = true;
            }
            if (Racing != m_savedValues[Preset.Racing])
            {
                dirty = true;
            }
            if (Arcade != m_savedValues[Preset.Arcade])
            {
                dirty = true;
            }
            if (Custom != m_savedValues[Preset.Custom])
            {
                dirty = true;
            }
            // Switching presets without applying counts as a change even when no value was edited.
            if (SelectedPreset != LoadedPreset)
            {
                dirty = true;
            }

            w_apply.IsEnabled = dirty;
        }

        private void SetAxisValues(RadioButton radio, AxisValues value)
        {
            // The value is stored by reference. If this preset is checked, it also becomes
            // m_current, so later slider edits change the caller's object directly.
            radio.Tag = value;

            // if this radio button is the one that is checked,
            // update the active axis values members
            if (radio.IsChecked == true)
            {
                m_current = value;

                // since the currently selected Axis has been
                // modified, update the UI to show changes.
                UpdateUi();
            }
        }

        private Preset GetSelectedPresetEnum()
        {
            Preset active = Preset.NotSelected;
            if (w_presetFps.IsChecked == true)
            {
                active = Preset.Fps;
            }
            else if (w_presetRacing.IsChecked == true)
            {
                active = Preset.Racing;
            }
            else if (w_presetArcade.IsChecked == true)
            {
                active = Preset.Arcade;
            }
            else if (w_presetCustom.IsChecked == true)
            {
                active = Preset.Custom;
            }

            return active;
        }

        /// <summary>
        /// Makes the newly checked preset's Tag object the edited one without copying it. A source
        /// whose Tag holds no AxisValues is ignored, and the previous m_current stays in place.
        /// </summary>
        private void Event_Preset_Checked(object sender, RoutedEventArgs e)
        {
            FrameworkElement source = sender as FrameworkElement;
            if (source != null)
            {
                AxisValues newValue = source.Tag as AxisValues;
                if (newValue != null)
                {
                    // assign new values
                    m_current = newValue;

                    // since the preset has changed, update the ui
                    UpdateUi();
                }
            }
        }

        /// <summary>
        /// Each slider handler ignores changes while nothing is shown. Otherwise it writes the new
        /// value into the checked preset's Tag object through m_current and recomputes Apply.
        /// </summary>
        private void Event_Deadband2_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (m_current == null)
            {
                return;
            }

            var source = sender as Slider;
            m_current.Deadband2 = source.Value;
            UpdateApplyStatus();
        }

        private void Event_Deadband1_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (m_current == null)
            {
                return;
            }

            var source = sender as Slider;
            m_current.Deadband1 = source.Value;
            UpdateApplyStatus();
        }

        private void Event_Sensitivity2_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (m_current == null)
            {
                return;
            }

            var source = sender as Slider;
            m_current.Sensitivity2 = source.Value;
            UpdateApplyStatus();
        }

        private void Event_Sensitivity1_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (m_current == null)
            {
                return;
            }

            var source = sender as Slider;
            m_current.Sensitivity1 = source.Value;
            UpdateApplyStatus();
        }

        /// <summary>
        /// Casts the clicked radio's Tag, set in the constructor, back to the response mode and
        /// stores it on the edited values.
        /// </summary>
        private void Event_ResponseModeChanged_Event(object sender, RoutedEventArgs e)
        {
            var source = sender as FrameworkElement;
            m_current.ResponseMode = (AxisValues.Response)source.Tag;
            UpdateApplyStatus();
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }
    }
}
