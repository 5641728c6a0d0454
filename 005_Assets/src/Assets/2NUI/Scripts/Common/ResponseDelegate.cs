public delegate void ResponseDelegate();
