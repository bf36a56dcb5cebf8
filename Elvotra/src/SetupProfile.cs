/*
 * Collects a new user profile and saves it as the active person. The constructor creates a person,
 * registers it with Mediator, and wires the name, birth-date and gender controls so each edit
 * writes straight into that object. The constructor's order matters: the gender combo is filled
 * before the profile's gender is matched against it. Two sliders collect weight and height, and
 * the weight slider moves its whole range by 50 when pushed to an edge. On confirm, new active
 * height and weight records replace the old ones, the person is stored and read back as the active
 * person, and a modal goal form runs before this form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Elvotra.business.service;
using Elvotra.business.person.service;
using Elvotra.business.code.service;
using Elvotra.business.util;
using Elvotra.commons.code;
using Elvotra.business.constants;
using Elvotra.weight.model;
using Elvotra.height.model;
using Elvotra.commons.search;
using Elvotra.commons.model;
using Elvotra.business.search.person;
using Elvotra.controls.slider;
using System.Drawing;

namespace Elvotra
{
    public partial class SetupProfile : AlphaMobileControls.AlphaForm
    {
        private CodeService aCodeService;
        private PersonService aService;
        private ImplementationService anImplementationService;
        private Elvotra.controls.slider.ValueChangedHandler weightHandler;
        private Elvotra.controls.slider.ValueChangedHandler heightHandler;

        /// <summary>
        /// The person being edited. Every change handler writes into it, and the confirm handler
        /// replaces it with the copy read back after storing.
        /// </summary>
        Person aPerson;

        public SetupProfile()
        {
            InitializeComponent();
            ServiceFactory factory = AbstractServiceFactory.getInstance();
            aCodeService = factory.getCodeService();
            aService = factory.getPersonService();
            anImplementationService = factory.getImplementationService();

            // ## Gender Combo Setup ##
            genderCombo.ValueMember = "CodeString";
            genderCombo.DisplayMember = "Description";
            genderCombo.SelectedIndexChanged += new EventHandler(genderCombo_SelectedIndexChanged);
            // Kept in a local because the same list is searched again further down to select the
            // profile's gender in the combo.
            List<Object> genders = aCodeService.getCache(CodeConstants.GENDER).elements();
            foreach (object gender in genders)
            {
                genderCombo.Items.Add((Code)gender);
            }

            loadButtons();
            
            // Trackbar setup
            weightTrackbar.TickFrequency = (weightTrackbar.Maximum - weightTrackbar.Minimum) / 2;
            heightTrackbar.TickFrequency = (heightTrackbar.Maximum - heightTrackbar.Minimum) / 2;

            weightHandler = new Elvotra.controls.slider.ValueChangedHandler(weightTrackbar_ValueChanged);
            heightHandler = new Elvotra.controls.slider.ValueChangedHandler(heightTrackbar_ValueChanged);

            this.weightTrackbar.ValueChanged += new Elvotra.controls.slider.ValueChangedHandler(weightTrackbar_ValueChanged);
            this.heightTrackbar.ValueChanged += new Elvotra.controls.slider.ValueChangedHandler(heightTrackbar_ValueChanged);

            // Person setup
            aPerson = anImplementationService.createPerson();
            aPerson.Name = "Name";

            Code f = (Code)aCodeService.getCache(CodeConstants.GENDER).get("F");

            aPerson.setGender(f);
            aPerson.setDOB(DateTime.Now);
            aPerson.setActive(true);

            // Registers the person and then reads it back, so every later edit goes into the
            // instance Mediator holds as active.
            Mediator.setActivePerson(aPerson);
            aPerson = Mediator.getActivePerson();

            nameBox.Text = this.aPerson.Name;
            // Handlers are attached after the initial values are assigned, so filling the controls
            // from the person does not write back into it.
            nameBox.TextChanged += new EventHandler(nameBox_TextChanged);

            dobBox.Value = aPerson.getDOB();
            // Stops the picker from accepting a birth date after now; the initial value is also
            // now, so it stays within range.
            dobBox.MaxDate = DateTime.Now;
            dobBox.ValueChanged += new EventHandler(dobBox_ValueChanged);

            // Find Gender from profile
            Code gCode;
            // Matching by CodeString selects the cached entry whose code equals the person's
            // gender, even when the two are different objects. Selecting it raises
            // SelectedIndexChanged, so the person's gender is set to that cached entry. The loop
            // stops at the first match whether or not the selection throws.
            foreach (object gender in genders)
            {
                gCode = (Code)gender;
                if (gCode.CodeString == aPerson.getGender().CodeString)
                {
                    try
                    {
                        genderCombo.SelectedItem = gender;
                        break;
                    }
                    catch (Exception e)
                    {
                        break;
                    }
                }
            }

            // Starting positions: 150 lies inside the weight range 100..200 and 60 inside the
            // height range 24..84.
            this.weightTrackbar.Value = Convert.ToInt32(150);
            this.heightTrackbar.Value = Convert.ToInt32(60);

            var trackerSize = new Point(
                weightTrackbar.TrackerSize.Width,
                weightTrackbar.TrackerSize.Height);

            // Both sliders get the scaled size taken from the weight slider; in the designer both
            // start at 20x20.
            var scaleTrackerSize = Utilities.getScaledValues(trackerSize);

            weightTrackbar.TrackerSize = new Size(
                scaleTrackerSize.X,
                scaleTrackerSize.Y);

            heightTrackbar.TrackerSize = new Size(
                scaleTrackerSize.X,
                scaleTrackerSize.Y);
        }

        /// <summary>
        /// Edits go straight into the person. Only pbExit_Click undoes them, by calling rollBack.
        /// </summary>
        private void dobBox_ValueChanged(object sender, EventArgs e)
        {
            this.aPerson.setDOB(dobBox.Value);
        }

        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            this.aPerson.Name = this.nameBox.Text;
        }

        /// <summary>
        /// An error from the cast or from setGender is swallowed, and the person keeps its previous
        /// gender.
        /// </summary>
        void genderCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Code genderCode = (Code)genderCombo.SelectedItem;

                aPerson.setGender(genderCode);
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Moves the slider range as a 100-wide window. Reaching the maximum moves it up by 50,
        /// e.g. 100..200 becomes 150..250. Reaching the minimum moves it down only while the new
        /// minimum stays above 99, e.g. 150..250 goes back to 100..200, but 100..200 stays. Both
        /// checks use v read before any move, so one event moves the range at most once.
        /// </summary>
        private void weightTrackbar_ValueChanged(object sender, decimal value)
        {
            int v = weightTrackbar.Value;
            if (v >= weightTrackbar.Maximum)
            {
                weightTrackbar.Maximum = weightTrackbar.Maximum + 50;
                weightTrackbar.Minimum = weightTrackbar.Minimum + 50;
            }

            if (v <= weightTrackbar.Minimum && (weightTrackbar.Minimum - 50) > 99)
            {
                weightTrackbar.Maximum = weightTrackbar.Maximum - 50;
                weightTrackbar.Minimum = weightTrackbar.Minimum - 50;
            }

            // Shows the current value as a whole number.
            this.weight.Text = String.Format("{0:0}", weightTrackbar.Value);
        }
        private void heightTrackbar_ValueChanged(object sender, decimal value)
        {
            this.height.Text = String.Format("{0:0}", heightTrackbar.Value);
        }

        private void sTrackBar1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void weightTrackbar_Click(object sender, EventArgs e)
        {

        }
        private void btnClose_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }
        private void SetupProfile_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks images by screen DPI: exactly 96 loads the small set and anything above loads the
        /// large set. Below 96 neither branch runs, so pbValidate gets no images from here.
        /// </summary>
        private void loadButtons()
        {

            Int32 dpi = DpiHelper.dpi;
            if (dpi == Constants.dpi96)
            {
                this.pbValidate.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/addfoodsmall.png");
                this.pbValidate.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/addfoodsmallclicked.png");
                this.pbValidate.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/addfoodsmalldisabled.png");
            }
            else if (dpi > Constants.dpi96)
            {
                this.pbValidate.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/add.png");
                this.pbValidate.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/addclicked.png");
                this.pbValidate.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/adddisabled.png");
            }
        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Undoes the edits on the person with rollBack before closing.
        /// </summary>
        private void pbExit_Click(object sender, EventArgs e)
        {
            aPerson.rollBack();
            this.Close();
        }

        private void pbValidate_Click(object sender, EventArgs e)
        {
        }

        private void pbValidate_Click_1(object sender, EventArgs e)
        {
            // The designer gives nameBox the expression ".{1,}", which needs at least one
            // character.
            if (!nameBox.ValidateControl())
            {
                MessageBox.Show("A name requires a minimum of one letter.");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            #region Create height
            // The new height takes the slider value, Mediator's height units and the current time
            // as its date.
            Height aHeight = anImplementationService.createHeight();
            aHeight.setParent(aPerson);
            aHeight.setHeight(heightTrackbar.Value);
            aHeight.setUnits(Mediator.getHeightUnits());
            aHeight.setHeightDate(DateTime.Now);
            aHeight.setActive(true);

            PersistentList heights = aPerson.Heights;

            int howmany = heights.size();
            // Every existing height is made inactive before the new one is added, so the new
            // record is the only active height.
            foreach (Persistable persis in heights)
            {
                Height h = (Height)persis;
                h.setActive(false);
            }

            aPerson.Heights.add(aHeight);
            #endregion
            #region Create weight
            Weight aWeight = anImplementationService.createWeight();
            aWeight.setParent(aPerson);
            aWeight.setWeight(weightTrackbar.Value);
            aWeight.setUnits(Mediator.getWeightUnits());
            aWeight.setWeightDate(DateTime.Now);
            aWeight.setActive(true);
            #endregion

            #region Replace active weight
            PersistentList weights = aPerson.Weights;

            howmany = weights.size();
            // Same rule as for heights: after the add, only the new weight is active.
            foreach (Persistable persis in weights)
            {
                Weight w = (Weight)persis;
                w.setActive(false);
            }

            aPerson.Weights.add(aWeight);
            #endregion

            aPerson.setActive(true);

            // Stores the person together with the new height and weight records.
            aService.store(aPerson);

            // The lists on this in-memory object are emptied. The form then asks the service for
            // the person matching an active=true search and makes that result Mediator's active
            // person.
            aPerson.Weights.clear();
            aPerson.Heights.clear();

            SearchParameter isPerson = PersonSearchParameterFactory.getInstance().isActiveSearchParameter(true);
            aPerson = aService.retrievePerson(isPerson);

            Mediator.setActivePerson(aPerson);

            Cursor.Current = Cursors.Default;

            // The goal form runs modally and is disposed once it returns; only then does this form
            // close.
            var setGoal = new SetupGoal();
            setGoal.ShowDialog();
            setGoal.Dispose();
            setGoal = null;

            this.Close();

        }
    }
}
