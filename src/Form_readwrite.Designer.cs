namespace AliyunIOTClientdemo
{
    partial class Form_readwrite
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_itemname = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_write_id = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_itemvalue = new System.Windows.Forms.TextBox();
            this.textBox_error = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_WriteRespondMess = new System.Windows.Forms.TextBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.button_write = new System.Windows.Forms.Button();
            this.button_read = new System.Windows.Forms.Button();
            this.textBox_items_read = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_read_id = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_readrespond = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button_stop = new System.Windows.Forms.Button();
            this.button_save = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_read_opcuagroup = new System.Windows.Forms.TextBox();
            this.textBox_read_opcuadevice = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_write_opcuagroup = new System.Windows.Forms.TextBox();
            this.textBox_write_opcuadevice = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_readRcount = new System.Windows.Forms.TextBox();
            this.textBox_writeRcount = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(946, 163);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(87, 15);
            this.label12.TabIndex = 75;
            this.label12.Text = "itemvalue:";
            // 
            // textBox_itemname
            // 
            this.textBox_itemname.Location = new System.Drawing.Point(1043, 125);
            this.textBox_itemname.Name = "textBox_itemname";
            this.textBox_itemname.Size = new System.Drawing.Size(274, 25);
            this.textBox_itemname.TabIndex = 74;
            this.toolTip1.SetToolTip(this.textBox_itemname, "Mark_MotorControl");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(946, 128);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 15);
            this.label11.TabIndex = 73;
            this.label11.Text = "itemname:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(940, 62);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 15);
            this.label10.TabIndex = 71;
            this.label10.Text = "Opcua组名:";
            // 
            // textBox_write_id
            // 
            this.textBox_write_id.Location = new System.Drawing.Point(1043, 25);
            this.textBox_write_id.Name = "textBox_write_id";
            this.textBox_write_id.Size = new System.Drawing.Size(274, 25);
            this.textBox_write_id.TabIndex = 70;
            this.textBox_write_id.Text = "2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(946, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 15);
            this.label9.TabIndex = 69;
            this.label9.Text = "write_id:";
            // 
            // textBox_itemvalue
            // 
            this.textBox_itemvalue.Location = new System.Drawing.Point(1043, 160);
            this.textBox_itemvalue.Name = "textBox_itemvalue";
            this.textBox_itemvalue.Size = new System.Drawing.Size(274, 25);
            this.textBox_itemvalue.TabIndex = 76;
            this.toolTip1.SetToolTip(this.textBox_itemvalue, "0");
            // 
            // textBox_error
            // 
            this.textBox_error.Location = new System.Drawing.Point(70, 536);
            this.textBox_error.Multiline = true;
            this.textBox_error.Name = "textBox_error";
            this.textBox_error.Size = new System.Drawing.Size(253, 64);
            this.textBox_error.TabIndex = 66;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 552);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 15);
            this.label8.TabIndex = 65;
            this.label8.Text = "Error:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(926, 289);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 15);
            this.label7.TabIndex = 64;
            this.label7.Text = "WriteRespond:";
            // 
            // textBox_WriteRespondMess
            // 
            this.textBox_WriteRespondMess.Location = new System.Drawing.Point(1043, 286);
            this.textBox_WriteRespondMess.Multiline = true;
            this.textBox_WriteRespondMess.Name = "textBox_WriteRespondMess";
            this.textBox_WriteRespondMess.Size = new System.Drawing.Size(274, 281);
            this.textBox_WriteRespondMess.TabIndex = 63;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Location = new System.Drawing.Point(0, 3);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(513, 478);
            this.propertyGrid1.TabIndex = 0;
            // 
            // button_write
            // 
            this.button_write.Location = new System.Drawing.Point(1076, 217);
            this.button_write.Name = "button_write";
            this.button_write.Size = new System.Drawing.Size(118, 36);
            this.button_write.TabIndex = 77;
            this.button_write.Text = "Write";
            this.button_write.UseVisualStyleBackColor = true;
            this.button_write.Click += new System.EventHandler(this.button_write_Click);
            // 
            // button_read
            // 
            this.button_read.Location = new System.Drawing.Point(571, 217);
            this.button_read.Name = "button_read";
            this.button_read.Size = new System.Drawing.Size(118, 36);
            this.button_read.TabIndex = 78;
            this.button_read.Text = "ReadStart";
            this.button_read.UseVisualStyleBackColor = true;
            this.button_read.Click += new System.EventHandler(this.button_read_Click);
            // 
            // textBox_items_read
            // 
            this.textBox_items_read.Location = new System.Drawing.Point(636, 122);
            this.textBox_items_read.Name = "textBox_items_read";
            this.textBox_items_read.Size = new System.Drawing.Size(274, 25);
            this.textBox_items_read.TabIndex = 86;
            this.toolTip1.SetToolTip(this.textBox_items_read, "Mark_MotorControl");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(531, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 15);
            this.label3.TabIndex = 85;
            this.label3.Text = "items_read:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(537, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 15);
            this.label4.TabIndex = 83;
            this.label4.Text = "Opcua组名:";
            // 
            // textBox_read_id
            // 
            this.textBox_read_id.Location = new System.Drawing.Point(636, 25);
            this.textBox_read_id.Name = "textBox_read_id";
            this.textBox_read_id.Size = new System.Drawing.Size(154, 25);
            this.textBox_read_id.TabIndex = 82;
            this.textBox_read_id.Text = "1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(551, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 15);
            this.label5.TabIndex = 81;
            this.label5.Text = "read_id:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(519, 289);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 15);
            this.label2.TabIndex = 87;
            this.label2.Text = "ReadRespond:";
            // 
            // textBox_readrespond
            // 
            this.textBox_readrespond.Location = new System.Drawing.Point(628, 286);
            this.textBox_readrespond.Multiline = true;
            this.textBox_readrespond.Name = "textBox_readrespond";
            this.textBox_readrespond.Size = new System.Drawing.Size(274, 281);
            this.textBox_readrespond.TabIndex = 88;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button_stop
            // 
            this.button_stop.Location = new System.Drawing.Point(739, 217);
            this.button_stop.Name = "button_stop";
            this.button_stop.Size = new System.Drawing.Size(118, 36);
            this.button_stop.TabIndex = 89;
            this.button_stop.Text = "ReadStop";
            this.button_stop.UseVisualStyleBackColor = true;
            this.button_stop.Click += new System.EventHandler(this.button_stop_Click);
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(61, 487);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(274, 36);
            this.button_save.TabIndex = 115;
            this.button_save.Text = "保存当前登录信息";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(531, 199);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(259, 15);
            this.label1.TabIndex = 116;
            this.label1.Text = "点击ReadStart之后每秒发送读取请求";
            // 
            // textBox_read_opcuagroup
            // 
            this.textBox_read_opcuagroup.Location = new System.Drawing.Point(636, 62);
            this.textBox_read_opcuagroup.Name = "textBox_read_opcuagroup";
            this.textBox_read_opcuagroup.Size = new System.Drawing.Size(154, 25);
            this.textBox_read_opcuagroup.TabIndex = 117;
            this.toolTip1.SetToolTip(this.textBox_read_opcuagroup, "SmartKit");
            // 
            // textBox_read_opcuadevice
            // 
            this.textBox_read_opcuadevice.Location = new System.Drawing.Point(636, 93);
            this.textBox_read_opcuadevice.Name = "textBox_read_opcuadevice";
            this.textBox_read_opcuadevice.Size = new System.Drawing.Size(154, 25);
            this.textBox_read_opcuadevice.TabIndex = 119;
            this.toolTip1.SetToolTip(this.textBox_read_opcuadevice, "Smart200");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(523, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 15);
            this.label6.TabIndex = 118;
            this.label6.Text = "Opcua设备名:";
            // 
            // textBox_write_opcuagroup
            // 
            this.textBox_write_opcuagroup.Location = new System.Drawing.Point(1043, 59);
            this.textBox_write_opcuagroup.Name = "textBox_write_opcuagroup";
            this.textBox_write_opcuagroup.Size = new System.Drawing.Size(154, 25);
            this.textBox_write_opcuagroup.TabIndex = 120;
            this.toolTip1.SetToolTip(this.textBox_write_opcuagroup, "SmartKit");
            // 
            // textBox_write_opcuadevice
            // 
            this.textBox_write_opcuadevice.Location = new System.Drawing.Point(1043, 93);
            this.textBox_write_opcuadevice.Name = "textBox_write_opcuadevice";
            this.textBox_write_opcuadevice.Size = new System.Drawing.Size(154, 25);
            this.textBox_write_opcuadevice.TabIndex = 122;
            this.toolTip1.SetToolTip(this.textBox_write_opcuadevice, "Smart200");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(929, 96);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 15);
            this.label13.TabIndex = 121;
            this.label13.Text = "Opcua设备名:";
            // 
            // textBox_readRcount
            // 
            this.textBox_readRcount.Location = new System.Drawing.Point(689, 577);
            this.textBox_readRcount.Name = "textBox_readRcount";
            this.textBox_readRcount.ReadOnly = true;
            this.textBox_readRcount.Size = new System.Drawing.Size(142, 25);
            this.textBox_readRcount.TabIndex = 124;
            this.textBox_readRcount.Text = "Respond:0";
            // 
            // textBox_writeRcount
            // 
            this.textBox_writeRcount.Location = new System.Drawing.Point(1114, 577);
            this.textBox_writeRcount.Name = "textBox_writeRcount";
            this.textBox_writeRcount.ReadOnly = true;
            this.textBox_writeRcount.Size = new System.Drawing.Size(142, 25);
            this.textBox_writeRcount.TabIndex = 126;
            this.textBox_writeRcount.Text = "Respond:0";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 300;
            this.toolTip1.ShowAlways = true;
            // 
            // Form_readwrite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1329, 614);
            this.Controls.Add(this.textBox_writeRcount);
            this.Controls.Add(this.textBox_readRcount);
            this.Controls.Add(this.textBox_write_opcuadevice);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.textBox_write_opcuagroup);
            this.Controls.Add(this.textBox_read_opcuadevice);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox_read_opcuagroup);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.button_stop);
            this.Controls.Add(this.textBox_readrespond);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_items_read);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_read_id);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button_read);
            this.Controls.Add(this.button_write);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.textBox_itemname);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBox_write_id);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBox_itemvalue);
            this.Controls.Add(this.textBox_error);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_WriteRespondMess);
            this.Name = "Form_readwrite";
            this.Text = "AliyunIOTClient V1.0.0-示例电子.2022";
            this.Load += new System.EventHandler(this.Form_readwrite_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_itemname;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_write_id;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_itemvalue;
        private System.Windows.Forms.TextBox textBox_error;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_WriteRespondMess;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button button_write;
        private System.Windows.Forms.Button button_read;
        private System.Windows.Forms.TextBox textBox_items_read;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_read_id;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_readrespond;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button_stop;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_read_opcuagroup;
        private System.Windows.Forms.TextBox textBox_read_opcuadevice;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_write_opcuagroup;
        private System.Windows.Forms.TextBox textBox_write_opcuadevice;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_readRcount;
        private System.Windows.Forms.TextBox textBox_writeRcount;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
