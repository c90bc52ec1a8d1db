namespace FastReport { }
