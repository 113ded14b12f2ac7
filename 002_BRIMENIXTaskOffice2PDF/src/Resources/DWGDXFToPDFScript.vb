' DWGDXFToPDFScript: placeholder, written by its run issue
