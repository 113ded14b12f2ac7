' OfficeToPDFScript: placeholder, written by its run issue
