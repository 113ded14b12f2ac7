' GeneralScript: placeholder, written by its run issue
