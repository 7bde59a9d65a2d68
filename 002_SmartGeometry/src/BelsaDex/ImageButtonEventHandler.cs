namespace BelsaDex {
  using System;

  //----------------------
  //      Delegates
  //----------------------
  public delegate void ImageButtonEventHandler(object sender, EventArgs e);
}
