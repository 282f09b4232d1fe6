-- Schema of the local formula database. Make one with: sqlite3 Formulas.db < Formulas.sql
CREATE TABLE Manufacturer (manufacturerID TEXT PRIMARY KEY, manufacturer TEXT);
CREATE TABLE ColourBase (baseID TEXT PRIMARY KEY, base TEXT);
CREATE TABLE FormulaHeader (
    formulaID INT PRIMARY KEY,
    colourID INT,
    undercoatID TEXT,
    baseID TEXT,
    manufacturerID TEXT,
    coats INT,
    lrv INT,
    intext TEXT,
    bdate TEXT,
    reference TEXT,
    comments TEXT,
    customStrength INT,
    rgbR INT,
    rgbG INT,
    rgbB INT,
    sheen TEXT,
    cardName TEXT,
    version INT,
    colourName TEXT
);
CREATE TABLE FormulaTint (formulaID INT, tinterID TEXT, sequence INT, units REAL);
CREATE TABLE SubBrand (subBrandID INT PRIMARY KEY, subBrand TEXT);
CREATE TABLE ProductRange (rangeID INT PRIMARY KEY, range TEXT);
CREATE TABLE ProductBase (baseID TEXT PRIMARY KEY, description TEXT, rangeID INT, subBrandID INT, finish TEXT, packSizes TEXT);
CREATE TABLE ProductCodeBaseLink (stockCode TEXT PRIMARY KEY, baseID TEXT, litres REAL);
