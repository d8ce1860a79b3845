/*
 * Wraps an inner TextBox so that entering it selects all of its text. The preview mouse handler is
 * attached at construction. A click then focuses the box and is swallowed. GotFocus selects all
 * and detaches that handler, and LostFocus attaches it again, so only the first click after each
 * focus change is intercepted.
 */
using System;
using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;



namespace ControlLibrary
{
    /// <summary>
    /// Interaction logic for TxtBox.xaml
    /// </summary>
    public partial class TxtBox : UserControl
    {

        /// <summary>
        ///  texto del textbox
        /// </summary>
        public String Texts
        {
            // Reads and writes the inner textBox1 directly, keeping no copy of the text here.
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }


        /// <summary>
        ///  color de la fuente 
        /// </summary>
        public SolidColorBrush Fontcolor
        {
            // Write-only; assigning replaces the inner box's Foreground brush.
            set { textBox1.Foreground = value; }
        }

        /// <summary>
        ///  constructor class
        /// </summary>

        public TxtBox()
        {
            InitializeComponent();
            this.textBox1.PreviewMouseDown += new MouseButtonEventHandler(LIKE_textBox_PreviewMouseDown);
            this.textBox1.GotFocus +=new RoutedEventHandler(LIKE_textBox_GotFocus);
            this.textBox1.LostFocus += new RoutedEventHandler(LIKE_textBox_LostFocus);
        }


        #region Envento Mose 

        private void textBox1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }
        private void textBox1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void textBox1_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void textBox1_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void textBox1_LostFocus(object sender, RoutedEventArgs e)
        {

        }
        #endregion




        /// <summary>
        /// Losefocus
        /// </summary>
        void  LIKE_textBox_LostFocus(object  sender,  RoutedEventArgs  e)
        {
            // Reattaching here makes the next click after leaving the box select all again,
            // balancing the removal in GotFocus.
            textBox1.PreviewMouseDown += new MouseButtonEventHandler(LIKE_textBox_PreviewMouseDown);
        }



        /// <summary>
        ///  PreviewMouseDown
        /// </summary>
        void LIKE_textBox_PreviewMouseDown(object  sender, MouseButtonEventArgs  e)
        {
            textBox1.Focus();
            // Marking the click handled stops the TextBox from moving the caret, which would clear
            // the selection made in GotFocus.
            e.Handled  =  true;
        }


        /// <summary>
        /// GotFocus 
        /// </summary>
        void  LIKE_textBox_GotFocus(object  sender, RoutedEventArgs  e)
        {
            this.textBox1.SelectAll();
            // Detaching lets further clicks while focused place the caret normally.
            this.textBox1.PreviewMouseDown -= new MouseButtonEventHandler(LIKE_textBox_PreviewMouseDown);
        }

    }


}
