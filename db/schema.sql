-- Die Tabellen der IPOS-Datenbank eines Kunden (T-SQL für Microsoft SQL Server).

CREATE TABLE dbo.schluessel (
    schluessel_mandant int NOT NULL,
    schluessel_name varchar(20) NOT NULL,
    schluessel_wert int NOT NULL,
    PRIMARY KEY (schluessel_mandant, schluessel_name)
);

CREATE TABLE dbo.opti (
    opti_mandant int NOT NULL,
    opti_option int NOT NULL,
    opti_wert varchar(255) NULL,
    PRIMARY KEY (opti_mandant, opti_option)
);

CREATE TABLE dbo.spra (
    spra_spr varchar(10) NOT NULL PRIMARY KEY
);

CREATE TABLE dbo.ages (
    ages_mandant int NOT NULL,
    ages_geschlecht varchar(10) NOT NULL,
    ages_bez varchar(50) NULL,
    PRIMARY KEY (ages_mandant, ages_geschlecht)
);

CREATE TABLE dbo.trmk (
    trmk_mandant int NOT NULL,
    trmk_trademark varchar(20) NOT NULL,
    trmk_bez varchar(50) NOT NULL,
    trmk_editor smallint NULL,
    trmk_editdat datetime NULL,
    PRIMARY KEY (trmk_mandant, trmk_trademark)
);
