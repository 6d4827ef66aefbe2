/*
 * A modal dialog collects fourteen free-text fields for a parameter card. The constructor stores
 * the language and card type, and the Load handler uses them to set the window title and button
 * captions. OK copies the trimmed text of every box into the public string fields and sets Submit
 * to true before closing. Cancel, or Escape through CancelButton, sets Submit to false. The caller
 * reads Submit and the fields after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroFen
{
    public partial class FrmCardInfo : Form
    {
        /// <summary>
        /// language defaults to French until the constructor overwrites it; type is appended to the
        /// localized window title.
        /// </summary>
        private string language = "Français", type = "";

        //参数卡片信息（CreateFormImage 读取）
        public string _driver = "", _date = "", _track = "", _car = "", _motor = "", _timing = "", _trackAir = "", _magnet = "", _class = "", _firmware = "", _FDR = "", _temperature = "", _traction = "", _composition = "";
        /// <summary>
        /// Closing through the window frame runs neither button handler, so Submit keeps its
        /// previous value, which is false on a new instance.
        /// </summary>
        public bool Submit = false;
        private Label lb_driver;
        private Label lb_date;
        private Label lb_track;
        private Label lb_car;
        private Label lb_motor;
        private Label lb_timing;
        private Label lb_trackAir;
        private Label lb_magnet;
        private Label lb_class;
        private Label lb_firmware;
        private Label lb_FDR;
        private Label lb_temperature;
        private Label lb_traction;
        private Label lb_composition;
        private TextBox tb_driver;
        private TextBox tb_date;
        private TextBox tb_track;
        private TextBox tb_car;
        private TextBox tb_motor;
        private TextBox tb_timing;
        private TextBox tb_trackAir;
        private TextBox tb_magnet;
        private TextBox tb_class;
        private TextBox tb_firmware;
        private TextBox tb_FDR;
        private TextBox tb_temperature;
        private TextBox tb_traction;
        private TextBox tb_composition;
        private Button btn_ok;
        private Button btn_cancel;

        public FrmCardInfo(string lang, string _type)
        {
            // These values are read only when the form loads, so the title reflects what was
            // passed here.
            language = lang;
            type = _type;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_driver = new System.Windows.Forms.Label();
            this.lb_date = new System.Windows.Forms.Label();
            this.lb_track = new System.Windows.Forms.Label();
            this.lb_car = new System.Windows.Forms.Label();
            this.lb_motor = new System.Windows.Forms.Label();
            this.lb_timing = new System.Windows.Forms.Label();
            this.lb_trackAir = new System.Windows.Forms.Label();
            this.lb_magnet = new System.Windows.Forms.Label();
            this.lb_class = new System.Windows.Forms.Label();
            this.lb_firmware = new System.Windows.Forms.Label();
            this.lb_FDR = new System.Windows.Forms.Label();
            this.lb_temperature = new System.Windows.Forms.Label();
            this.lb_traction = new System.Windows.Forms.Label();
            this.lb_composition = new System.Windows.Forms.Label();
            this.tb_driver = new System.Windows.Forms.TextBox();
            this.tb_date = new System.Windows.Forms.TextBox();
            this.tb_track = new System.Windows.Forms.TextBox();
            this.tb_car = new System.Windows.Forms.TextBox();
            this.tb_motor = new System.Windows.Forms.TextBox();
            this.tb_timing = new System.Windows.Forms.TextBox();
            this.tb_trackAir = new System.Windows.Forms.TextBox();
            this.tb_magnet = new System.Windows.Forms.TextBox();
            this.tb_class = new System.Windows.Forms.TextBox();
            this.tb_firmware = new System.Windows.Forms.TextBox();
            this.tb_FDR = new System.Windows.Forms.TextBox();
            this.tb_temperature = new System.Windows.Forms.TextBox();
            this.tb_traction = new System.Windows.Forms.TextBox();
            this.tb_composition = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_driver
            // 
            this.lb_driver.Location = new System.Drawing.Point(20, 23);
            this.lb_driver.Name = "lb_driver";
            this.lb_driver.Size = new System.Drawing.Size(200, 20);
            this.lb_driver.TabIndex = 0;
            this.lb_driver.Text = "Driver:";
            // 
            // tb_driver
            // 
            this.tb_driver.Location = new System.Drawing.Point(230, 20);
            this.tb_driver.Name = "tb_driver";
            this.tb_driver.Size = new System.Drawing.Size(250, 24);
            this.tb_driver.TabIndex = 1;
            // 
            // lb_date
            // 
            this.lb_date.Location = new System.Drawing.Point(20, 55);
            this.lb_date.Name = "lb_date";
            this.lb_date.Size = new System.Drawing.Size(200, 20);
            this.lb_date.TabIndex = 2;
            this.lb_date.Text = "Date:";
            // 
            // tb_date
            // 
            this.tb_date.Location = new System.Drawing.Point(230, 52);
            this.tb_date.Name = "tb_date";
            this.tb_date.Size = new System.Drawing.Size(250, 24);
            this.tb_date.TabIndex = 3;
            // 
            // lb_track
            // 
            this.lb_track.Location = new System.Drawing.Point(20, 87);
            this.lb_track.Name = "lb_track";
            this.lb_track.Size = new System.Drawing.Size(200, 20);
            this.lb_track.TabIndex = 4;
            this.lb_track.Text = "Track:";
            // 
            // tb_track
            // 
            this.tb_track.Location = new System.Drawing.Point(230, 84);
            this.tb_track.Name = "tb_track";
            this.tb_track.Size = new System.Drawing.Size(250, 24);
            this.tb_track.TabIndex = 5;
            // 
            // lb_car
            // 
            this.lb_car.Location = new System.Drawing.Point(20, 119);
            this.lb_car.Name = "lb_car";
            this.lb_car.Size = new System.Drawing.Size(200, 20);
            this.lb_car.TabIndex = 6;
            this.lb_car.Text = "Car:";
            // 
            // tb_car
            // 
            this.tb_car.Location = new System.Drawing.Point(230, 116);
            this.tb_car.Name = "tb_car";
            this.tb_car.Size = new System.Drawing.Size(250, 24);
            this.tb_car.TabIndex = 7;
            // 
            // lb_motor
            // 
            this.lb_motor.Location = new System.Drawing.Point(20, 151);
            this.lb_motor.Name = "lb_motor";
            this.lb_motor.Size = new System.Drawing.Size(200, 20);
            this.lb_motor.TabIndex = 8;
            this.lb_motor.Text = "Motor:";
            // 
            // tb_motor
            // 
            this.tb_motor.Location = new System.Drawing.Point(230, 148);
            this.tb_motor.Name = "tb_motor";
            this.tb_motor.Size = new System.Drawing.Size(250, 24);
            this.tb_motor.TabIndex = 9;
            // 
            // lb_timing
            // 
            this.lb_timing.Location = new System.Drawing.Point(20, 183);
            this.lb_timing.Name = "lb_timing";
            this.lb_timing.Size = new System.Drawing.Size(200, 20);
            this.lb_timing.TabIndex = 10;
            this.lb_timing.Text = "Mechanical motor timing:";
            // 
            // tb_timing
            // 
            this.tb_timing.Location = new System.Drawing.Point(230, 180);
            this.tb_timing.Name = "tb_timing";
            this.tb_timing.Size = new System.Drawing.Size(250, 24);
            this.tb_timing.TabIndex = 11;
            // 
            // lb_trackAir
            // 
            this.lb_trackAir.Location = new System.Drawing.Point(20, 215);
            this.lb_trackAir.Name = "lb_trackAir";
            this.lb_trackAir.Size = new System.Drawing.Size(200, 20);
            this.lb_trackAir.TabIndex = 12;
            this.lb_trackAir.Text = "Track (air temperature):";
            // 
            // tb_trackAir
            // 
            this.tb_trackAir.Location = new System.Drawing.Point(230, 212);
            this.tb_trackAir.Name = "tb_trackAir";
            this.tb_trackAir.Size = new System.Drawing.Size(250, 24);
            this.tb_trackAir.TabIndex = 13;
            // 
            // lb_magnet
            // 
            this.lb_magnet.Location = new System.Drawing.Point(20, 247);
            this.lb_magnet.Name = "lb_magnet";
            this.lb_magnet.Size = new System.Drawing.Size(200, 20);
            this.lb_magnet.TabIndex = 14;
            this.lb_magnet.Text = "Megnet spec/part number:";
            // 
            // tb_magnet
            // 
            this.tb_magnet.Location = new System.Drawing.Point(230, 244);
            this.tb_magnet.Name = "tb_magnet";
            this.tb_magnet.Size = new System.Drawing.Size(250, 24);
            this.tb_magnet.TabIndex = 15;
            // 
            // lb_class
            // 
            this.lb_class.Location = new System.Drawing.Point(20, 279);
            this.lb_class.Name = "lb_class";
            this.lb_class.Size = new System.Drawing.Size(200, 20);
            this.lb_class.TabIndex = 16;
            this.lb_class.Text = "Event/Class:";
            // 
            // tb_class
            // 
            this.tb_class.Location = new System.Drawing.Point(230, 276);
            this.tb_class.Name = "tb_class";
            this.tb_class.Size = new System.Drawing.Size(250, 24);
            this.tb_class.TabIndex = 17;
            // 
            // lb_firmware
            // 
            this.lb_firmware.Location = new System.Drawing.Point(20, 311);
            this.lb_firmware.Name = "lb_firmware";
            this.lb_firmware.Size = new System.Drawing.Size(200, 20);
            this.lb_firmware.TabIndex = 18;
            this.lb_firmware.Text = "Firmware:";
            // 
            // tb_firmware
            // 
            this.tb_firmware.Location = new System.Drawing.Point(230, 308);
            this.tb_firmware.Name = "tb_firmware";
            this.tb_firmware.Size = new System.Drawing.Size(250, 24);
            this.tb_firmware.TabIndex = 19;
            // 
            // lb_FDR
            // 
            this.lb_FDR.Location = new System.Drawing.Point(20, 343);
            this.lb_FDR.Name = "lb_FDR";
            this.lb_FDR.Size = new System.Drawing.Size(200, 20);
            this.lb_FDR.TabIndex = 20;
            this.lb_FDR.Text = "FDR:";
            // 
            // tb_FDR
            // 
            this.tb_FDR.Location = new System.Drawing.Point(230, 340);
            this.tb_FDR.Name = "tb_FDR";
            this.tb_FDR.Size = new System.Drawing.Size(250, 24);
            this.tb_FDR.TabIndex = 21;
            // 
            // lb_temperature
            // 
            this.lb_temperature.Location = new System.Drawing.Point(20, 375);
            this.lb_temperature.Name = "lb_temperature";
            this.lb_temperature.Size = new System.Drawing.Size(200, 20);
            this.lb_temperature.TabIndex = 22;
            this.lb_temperature.Text = "Temperature -Air:";
            // 
            // tb_temperature
            // 
            this.tb_temperature.Location = new System.Drawing.Point(230, 372);
            this.tb_temperature.Name = "tb_temperature";
            this.tb_temperature.Size = new System.Drawing.Size(250, 24);
            this.tb_temperature.TabIndex = 23;
            // 
            // lb_traction
            // 
            this.lb_traction.Location = new System.Drawing.Point(20, 407);
            this.lb_traction.Name = "lb_traction";
            this.lb_traction.Size = new System.Drawing.Size(200, 20);
            this.lb_traction.TabIndex = 24;
            this.lb_traction.Text = "Traction:";
            // 
            // tb_traction
            // 
            this.tb_traction.Location = new System.Drawing.Point(230, 404);
            this.tb_traction.Name = "tb_traction";
            this.tb_traction.Size = new System.Drawing.Size(250, 24);
            this.tb_traction.TabIndex = 25;
            // 
            // lb_composition
            // 
            this.lb_composition.Location = new System.Drawing.Point(20, 439);
            this.lb_composition.Name = "lb_composition";
            this.lb_composition.Size = new System.Drawing.Size(200, 20);
            this.lb_composition.TabIndex = 26;
            this.lb_composition.Text = "Composition:";
            // 
            // tb_composition
            // 
            this.tb_composition.Location = new System.Drawing.Point(230, 436);
            this.tb_composition.Name = "tb_composition";
            this.tb_composition.Size = new System.Drawing.Size(250, 24);
            this.tb_composition.TabIndex = 27;
            // 
            // btn_ok
            // 
            this.btn_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ok.Location = new System.Drawing.Point(140, 475);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(100, 32);
            this.btn_ok.TabIndex = 28;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel.Location = new System.Drawing.Point(260, 475);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(100, 32);
            this.btn_cancel.TabIndex = 29;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // FrmCardInfo
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(500, 525);
            this.Controls.Add(this.lb_driver);
            this.Controls.Add(this.tb_driver);
            this.Controls.Add(this.lb_date);
            this.Controls.Add(this.tb_date);
            this.Controls.Add(this.lb_track);
            this.Controls.Add(this.tb_track);
            this.Controls.Add(this.lb_car);
            this.Controls.Add(this.tb_car);
            this.Controls.Add(this.lb_motor);
            this.Controls.Add(this.tb_motor);
            this.Controls.Add(this.lb_timing);
            this.Controls.Add(this.tb_timing);
            this.Controls.Add(this.lb_trackAir);
            this.Controls.Add(this.tb_trackAir);
            this.Controls.Add(this.lb_magnet);
            this.Controls.Add(this.tb_magnet);
            this.Controls.Add(this.lb_class);
            this.Controls.Add(this.tb_class);
            this.Controls.Add(this.lb_firmware);
            this.Controls.Add(this.tb_firmware);
            this.Controls.Add(this.lb_FDR);
            this.Controls.Add(this.tb_FDR);
            this.Controls.Add(this.lb_temperature);
            this.Controls.Add(this.tb_temperature);
            this.Controls.Add(this.lb_traction);
            this.Controls.Add(this.tb_traction);
            this.Controls.Add(this.lb_composition);
            this.Controls.Add(this.tb_composition);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCardInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCardInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FrmCardInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // Any language string containing the Chinese marker matches here, but French needs
                // an exact match. For example, "English" falls through to the default branch and
                // gives "Parameter card " + type.
                if (language.Contains("中文"))
                {
                    Text = "参数卡片 " + type;
                    btn_ok.Text = "确定";
                    btn_cancel.Text = "取消";
                }
                else if (language == "Français")
                {
                    Text = "Carte de paramètre " + type;
                    btn_ok.Text = "OK";
                    btn_cancel.Text = "Annuler";
                }
                else
                {
                    Text = "Parameter card " + type;
                    btn_ok.Text = "OK";
                    btn_cancel.Text = "Cancel";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Trim removes surrounding whitespace, so "  12T " is stored as "12T", and an
                // empty box yields "".
                _driver = tb_driver.Text.Trim();
                _date = tb_date.Text.Trim();
                _track = tb_track.Text.Trim();
                _car = tb_car.Text.Trim();
                _motor = tb_motor.Text.Trim();
                _timing = tb_timing.Text.Trim();
                _trackAir = tb_trackAir.Text.Trim();
                _magnet = tb_magnet.Text.Trim();
                _class = tb_class.Text.Trim();
                _firmware = tb_firmware.Text.Trim();
                _FDR = tb_FDR.Text.Trim();
                _temperature = tb_temperature.Text.Trim();
                _traction = tb_traction.Text.Trim();
                _composition = tb_composition.Text.Trim();
                // Submit is set only after all fields are copied, so a caller that sees true gets
                // a complete set of values.
                Submit = true;
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            try
            {
                Submit = false;
                Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
