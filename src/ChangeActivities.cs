/*
 * Lets the user pick one of the activities read through ActivityRepository and rewrite its
 * description. The list box is bound to the repository's list and shows each item through its
 * Format handler. Changing the selection copies that activity's description into the text box.
 * Save writes the text back through SaveDescription, then reloads the list so the new text shows
 * and the same activity stays selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Models.Activity;

namespace CydaNix
{
    /// <summary>
    /// Edits the descriptions of the facility's activities, listed as "07 - Description".
    /// </summary>
    public class ChangeActivities : Form
    {
        private readonly ActivityRepository _activityRepository = new ActivityRepository();
        /// <summary>
        /// Each item is an Activity, because the Format handler below casts every list item to that
        /// type to build its shown text.
        /// </summary>
        private readonly ListBox _activities = new ListBox { Left = 10, Top = 10, Width = 260, Height = 180, FormattingEnabled = true };
        private readonly TextBox _description = new TextBox { Left = 10, Top = 198, Width = 170, MaxLength = 20 };

        public ChangeActivities()
        {
            Text = Language.Activity;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(280, 265);
            var saveButton = new Button { Text = "Save", Left = 190, Top = 196, Width = 80 };
            var closeButton = new Button { Text = "Close", Left = 190, Top = 230, Width = 80, DialogResult = DialogResult.Cancel };
            saveButton.Click += (sender, e) => SaveSelected();
            _activities.SelectedIndexChanged += (sender, e) =>
            {
                var activity = _activities.SelectedItem as Activity;
                _description.Text = activity == null ? "" : activity.Description;
            };
            _activities.Format += (sender, e) =>
            {
                var activity = (Activity)e.ListItem;
                // IDs shorter than two digits get a leading zero: ActivityId 7 with description
                // Lobby shows as 07 - Lobby, while 12 stays 12.
                e.Value = activity.ActivityId.ToString().PadLeft(2, '0') + " - " + activity.Description;
            };
            Controls.AddRange(new Control[] { _activities, _description, saveButton, closeButton });
            AcceptButton = saveButton;
            CancelButton = closeButton;
            LoadActivities(0);
        }

        private void LoadActivities(int selectedId)
        {
            var activities = _activityRepository.GetActivities();
            _activities.DataSource = activities;
            // FindIndex gives -1 when no activity has selectedId, and Math.Max turns that into the
            // first row, so the constructor's 0 selects the first row unless an activity has ID 0.
            _activities.SelectedIndex = Math.Max(0, activities.FindIndex(a => a.ActivityId == selectedId));
        }

        private void SaveSelected()
        {
            var activity = _activities.SelectedItem as Activity;
            if (activity == null) return;
            SaveDescription(activity.ActivityId, _description.Text);
            LoadActivities(activity.ActivityId);
        }

        /// <summary>
        /// Saves the activity's new description, to be uploaded ('F').
        /// </summary>
        public void SaveDescription(int activityId, string description)
        {
            // Reads the activities again rather than using the bound object, and First throws when
            // no activity has activityId.
            var activity = _activityRepository.GetActivities().First(a => a.ActivityId == activityId);
            activity.Description = description.Trim();
            activity.Uploaded = 'F';
            _activityRepository.UpdateActivity(activity);
        }
    }
}
