CREATE TABLE CodAnot (
  FicCod CHAR(6) NOT NULL PRIMARY KEY,
  FicDesc VARCHAR(60),
  FicAutoges SMALLINT,
  FicReConf SMALLINT,
  FicPerCons SMALLINT
);
CREATE TABLE Ficha (
  FunId INTEGER NOT NULL,
  FicCorrel INTEGER NOT NULL,
  FicFec DATE,
  FicCod CHAR(6) REFERENCES CodAnot (FicCod),
  FicNumero DECIMAL(8,2),
  FicAnot VARCHAR(2000),
  FicFecLeid DATE,
  FicHorLeid CHAR(8),
  PRIMARY KEY (FunId, FicCorrel)
);
CREATE TABLE FichaAdjunto (
  FunId INTEGER NOT NULL,
  FicCorrel INTEGER NOT NULL,
  FicCorrAdj INTEGER NOT NULL,
  FicDocAdju VARCHAR(200),
  PRIMARY KEY (FunId, FicCorrel, FicCorrAdj),
  FOREIGN KEY (FunId, FicCorrel) REFERENCES Ficha (FunId, FicCorrel)
);
CREATE TABLE Parametro (
  ParSis CHAR(20) NOT NULL,
  ParNom CHAR(20) NOT NULL,
  ParNro SMALLINT NOT NULL,
  ParVal VARCHAR(200),
  PRIMARY KEY (ParSis, ParNom, ParNro)
);
