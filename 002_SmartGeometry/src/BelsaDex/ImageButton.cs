/*
 * A PictureBox that serves as an image button. It loads its picture as an embedded bitmap from an
 * assembly file and shows a "_pressed" variant while a mouse button is held down. It sends clicks
 * to CustomClick subscribers when any exist. The image loads only once AssemblyName, NamespaceName
 * and ImagePath are all non-empty, so they may be set in any order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;


namespace BelsaDex
{
    public class ImageButton : PictureBox
    {
        /// <summary>
        /// Private event for the control
        /// </summary>
        private event ImageButtonEventHandler ImageButtonEvent;

        /// <summary>
        /// Image resource name
        /// </summary>
        private string m_ImagePath = "";

        /// <summary>
        /// Name of the assembly holding the images
        /// </summary>
        private string m_AssemblyName = "";

        private string m_NameSpace = "";

        /// <summary>
        /// Each of the three location setters stores its value and reloads the image only if the
        /// other two are already non-empty.
        /// </summary>
        public string ImagePath
        {
            get { return m_ImagePath; }
            set 
            { 
                m_ImagePath = value;
                if(AssemblyName != "" && NamespaceName != ""  && value != "") SetImage(AssemblyName, NamespaceName, value); 
            }
        }

        public string AssemblyName
        {
            get { return m_AssemblyName; }
            set 
            { 
                m_AssemblyName = value;
                if(ImagePath != "" && NamespaceName != ""  && value != "") SetImage(value, NamespaceName, ImagePath);
            }
        }

        public string NamespaceName
        {
            get { return m_NameSpace; }
            set 
            { 
                m_NameSpace = value;
                if(ImagePath != "" && AssemblyName != ""  && value != "") SetImage(AssemblyName, value, ImagePath);
            }
        }

        /// <summary>
        /// Type of button.
        /// </summary>
        private int m_Type = -1;

        /// <summary>
        /// Type and Action start at -1 and are only stored here; nothing in this class reads them.
        /// </summary>
        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Action id of the button.
        /// </summary>
        private int m_Action = -1;

        public int Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }
       
        public ImageButton()
        {
            // The properties are still empty here, so the guarded assignments in
            // InitializeComponents change nothing and only the mouse handlers are attached.
            InitializeComponents( AssemblyName, NamespaceName, ImagePath);
           
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the initial values and hooks up the mouse handlers
        /// </summary>
        private void InitializeComponents(string asm, string namespc, string path)
        {
              if(AssemblyName != "") AssemblyName = asm;
              if(ImagePath != "") ImagePath = path;
              if(NamespaceName != "")  NamespaceName = namespc;

              this.MouseDown += new MouseEventHandler(ImageButton_MouseDown);
              this.MouseUp += new MouseEventHandler(ImageButton_MouseUp);
        }

        /// <summary>
        /// SetImage
        /// </summary>
        /// <param name="asm"> Assembly name </param>
        /// <param name="namespc"> Namespace </param>
        /// <param name="path"> Image path </param>
        private void SetImage(string asm, string namespc, string path)
        {
            if (path != "" && asm != "" && namespc != "")
            {
                Bitmap bmp;
                Assembly assembly;

                // Any failure, such as a missing file, a missing resource or invalid image data,
                // is swallowed, and the previous image stays shown.
                try
                {
                    // NamespaceName is used as a directory: NamespaceName "bin" with AssemblyName
                    // "Icons.dll" loads bin\Icons.dll. The resource name is "GeomRes." plus path,
                    // whatever NamespaceName holds.
                    assembly = System.Reflection.Assembly.LoadFrom(namespc + "\\" + asm);
                    System.IO.Stream stream = assembly.GetManifestResourceStream("GeomRes" + "." + path);
                    bmp = new Bitmap(stream);
                    // The new bitmap is assigned before the old one is disposed, so the control
                    // never holds a disposed image.
                    Image old = this.Image;
                    this.Image = bmp;
                    if (old != null) old.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Public event
        /// </summary>
        public event ImageButtonEventHandler CustomClick
        {
            add
            {
                // Removal still matches a handler wrapped here, because delegate equality compares
                // target and method.
                this.ImageButtonEvent += new ImageButtonEventHandler(value);
            }
            remove
            {
                this.ImageButtonEvent -= new ImageButtonEventHandler(value);
            }
        }

        /// <summary>
        /// If CustomClick has subscribers, they get the click with EventArgs.Empty and base.OnClick
        /// is skipped, so ordinary Click handlers run only when no CustomClick handler is attached.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.ImageButtonEvent != null)
                this.ImageButtonEvent(this, EventArgs.Empty);
            else
                base.OnClick(e);
        }

        private void ImageButton_MouseDown(object sender,  MouseEventArgs e)
        {
             // This assumes a four-character extension: "ok.png" becomes "ok_pressed.png". Paths
             // shorter than four characters are ignored.
             if (ImagePath == null || ImagePath.Length < 4) return;
             SetImage(AssemblyName, NamespaceName, ImagePath.Substring(0, ImagePath.Length - 4) + "_pressed" + ImagePath.Substring(ImagePath.Length - 4, 4));
        }

        private void ImageButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the unpressed image. SetImage does nothing if any of the three values is
            // empty.
            SetImage(AssemblyName, NamespaceName, ImagePath);
        }
    }
}
