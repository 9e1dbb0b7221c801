namespace CalmeVik.CSharp.Common { public delegate void CompleteHandler(int percent); }
