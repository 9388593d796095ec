/*
 * Window for editing the text shown by a textOnAPath1 element on whichever parent is set: a
 * ucDefineWindows form or, if that is null, a FloatingWindow. Accepting writes the text box
 * contents to that parent and closes. When PrimaryA or ActiveLicenseKey in the current contexts is
 * empty, the text box is disabled and a fixed unregistered text replaces whatever text is set or
 * accepted. A slider limited to 10–500 and two step buttons keep the text box font size and the
 * size label in step.
 */
using OverlayingAndClickThroughWindows.UserControls;
using AppObjectsAndFunctions;
using System.Windows;
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace OverlayingAndClickThroughWindows
{
	public partial class EditTextWindow : Window
	{
		//parent form
		private ucDefineWindows parentForm;
		
		//floating window parent form
		private FloatingWindow floatingWindowParentForm;
		
		//tools
		private AppTools tools;
		//canvas1
		
		//textBox1
		
		//btnEditText
		
		//btnCancel
		
		//label1
		//btnFontSizeIncrease
		//btnFontSizeDecrease
		//slideFontSize
		//lblFontSizeValue
		
		
		public EditTextWindow()
		{
			InitializeComponent();
			this.Icon = AppPrimaryDefs.ICON;
			tools=new AppTools();

			tools.SetUpButtonWithImage(this.btnEditText, "OverlayingAndClickThroughWindows", "img/edittext.png", " Accept Text", Colors.Black, System.Windows.Controls.Orientation.Vertical, 85);
			tools.SetUpButtonWithImage(this.btnCancel, "OverlayingAndClickThroughWindows", "img/canceland.png", "     Close", Colors.Black, System.Windows.Controls.Orientation.Vertical, 105);
			
			// With either value empty, the text box is disabled, so the user cannot change the
			// text.
			if(AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty)){
				textBox1.IsEnabled=false;
			}

			try{
				// Range is set before Value so that 18 lies inside it. Any failure here is
				// swallowed and the window still opens.
				slideFontSize.Minimum=10;
				slideFontSize.Maximum=500;
				slideFontSize.Value=18;
				textBox1.FontSize=18;
				lblFontSizeValue.Content=slideFontSize.Value.ToString();
			}catch{
			}

		}
		
		public ucDefineWindows ParentForm{
			get{return this.parentForm;}
			set{ parentForm= value;}
		}

		
		//events
		private void Window_KeyUp(object sender, KeyEventArgs e){
			if(e.Key == Key.Escape){
				Close();
			}else if((Keyboard.IsKeyDown(Key.RightCtrl)&&e.Key.Equals(Key.Return)) ||
			  (Keyboard.IsKeyDown(Key.LeftCtrl) &&e.Key.Equals(Key.Return))){
				// Ctrl+Enter on either Ctrl key accepts the text; null arguments are passed
				// because the handler does not use them.
				btnEditText_Click(null, null);
			}
		}

		
		//events
		private void btnCancel_Click(object sender, RoutedEventArgs e){
			Close();
		}
		
		public void SetTextForTextBox(string text){
			if(AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty)){
				// When unregistered, the text passed in is ignored.
				textBox1.Text=AppLocalDefs.TEXT_ON_PATH_TEXT_WHEN_NO_REGISTERED;
			}else{
				textBox1.Text=text;
			}
		}

		//events
		private void btnEditText_Click(object sender, RoutedEventArgs e){
			
			if(AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty)){
				// parentForm takes precedence; the floating window is updated only when parentForm
				// is null, and if both are null the window just closes.
				if(parentForm != null){
					parentForm.textOnAPath1.Text = AppLocalDefs.TEXT_ON_PATH_TEXT_WHEN_NO_REGISTERED;
				}else if(floatingWindowParentForm != null){
					floatingWindowParentForm.textOnAPath1.Text = AppLocalDefs.TEXT_ON_PATH_TEXT_WHEN_NO_REGISTERED;
				}
			}else{	
				if(parentForm != null){
					parentForm.textOnAPath1.Text = textBox1.Text;
				}else if(floatingWindowParentForm != null){
					floatingWindowParentForm.textOnAPath1.Text = textBox1.Text;
				}
			}
			
			Close();
		}
		
		private void slideFontSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e){
			textBox1.FontSize=slideFontSize.Value;

			if(lblFontSizeValue != null){
				lblFontSizeValue.Content=slideFontSize.Value.ToString();
			}
		}
		
		private void btnFontSizeDecrease_Click(object sender, RoutedEventArgs e){
		
			// The text box is never reduced below 1 here. For example, 10 becomes 9, the slider
			// clamps it back to 10, and the text box returns to 10.
			if(textBox1.FontSize > 1){
				textBox1.FontSize=textBox1.FontSize-1;
			}
			
			// The slider keeps the 10–500 range, so a font size outside it is coerced to the
			// nearest end, and the text box follows it.
			slideFontSize.Value=textBox1.FontSize;
			textBox1.FontSize=slideFontSize.Value;

			if(lblFontSizeValue != null){
				lblFontSizeValue.Content=slideFontSize.Value.ToString();
			}
		}
		
		private void btnFontSizeIncrease_Click(object sender, RoutedEventArgs e){
			// Going up from 500 works the same way: 501 is clamped by the slider to 500 and copied
			// back to the text box.
			textBox1.FontSize=textBox1.FontSize+1;
			slideFontSize.Value=textBox1.FontSize;
			textBox1.FontSize=slideFontSize.Value;

			if(lblFontSizeValue != null){
				lblFontSizeValue.Content=slideFontSize.Value.ToString();
			}
		}
		
		public FloatingWindow FloatingWindowParentForm{
			get{return this.floatingWindowParentForm;}
			set{floatingWindowParentForm=value;}
		}
	}
}
