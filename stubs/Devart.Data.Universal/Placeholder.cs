namespace Devart.Data.Universal { }
