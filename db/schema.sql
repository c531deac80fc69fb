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

CREATE TABLE dbo.lize (
    lize_module int NOT NULL
);

CREATE TABLE dbo.isvr (
    isvr_userid varchar(100) NOT NULL PRIMARY KEY,
    isvr_servername varchar(100) NOT NULL,
    isvr_datenbankname varchar(100) NOT NULL,
    isvr_haendlerid varchar(20) NULL
);

CREATE TABLE dbo.benu (
    benu_userid smallint NOT NULL PRIMARY KEY,
    benu_name varchar(50) NULL,
    benu_domainlogin varchar(100) NULL,
    benu_sprache varchar(10) NULL,
    benu_passwort varchar(100) NULL,
    benu_recordtyp int NULL,
    benu_editor smallint NULL,
    benu_deldat datetime NULL,
    benu_deleditor smallint NULL
);

CREATE TABLE dbo.bero (
    bero_mandant int NOT NULL,
    bero_key_bero int NOT NULL,
    bero_bez varchar(50) NOT NULL,
    bero_darf_alles bit NOT NULL,
    bero_editor smallint NULL,
    bero_edidat datetime NULL,
    PRIMARY KEY (bero_mandant, bero_key_bero)
);

CREATE TABLE dbo.robe (
    robe_mandant int NOT NULL,
    robe_key_bero int NOT NULL,
    robe_userid smallint NOT NULL,
    PRIMARY KEY (robe_mandant, robe_key_bero, robe_userid)
);

CREATE TABLE dbo.fobe (
    fobe_mandant int NOT NULL,
    fobe_key_bero int NOT NULL,
    fobe_formular varchar(100) NOT NULL,
    fobe_editor smallint NULL,
    fobe_edidat datetime NULL,
    PRIMARY KEY (fobe_mandant, fobe_key_bero, fobe_formular)
);

CREATE TABLE dbo.sybe (
    sybe_mandant int NOT NULL,
    sybe_key_bero int NOT NULL,
    sybe_key_berechtigung varchar(100) NOT NULL,
    sybe_editor smallint NULL,
    sybe_edidat datetime NULL,
    PRIMARY KEY (sybe_mandant, sybe_key_bero, sybe_key_berechtigung)
);

CREATE TABLE dbo.aube (
    aube_mandant int NOT NULL,
    aube_key_bero int NOT NULL,
    aube_auswertung varchar(100) NOT NULL,
    aube_editor smallint NULL,
    aube_edidat datetime NULL,
    PRIMARY KEY (aube_mandant, aube_key_bero, aube_auswertung)
);

CREATE TABLE dbo.mebe (
    mebe_mandant int NOT NULL,
    mebe_key_bero int NOT NULL,
    mebe_merkmal varchar(100) NOT NULL,
    mebe_editor smallint NULL,
    mebe_editdat datetime NULL,
    PRIMARY KEY (mebe_mandant, mebe_key_bero, mebe_merkmal)
);

CREATE TABLE dbo.agru (
    agru_mandant int NOT NULL,
    agru_key_agru int NOT NULL,
    agru_anr char(16) NULL,
    agru_warengrp char(6) NOT NULL,
    agru_key_lief int NOT NULL,
    agru_trademark char(3) NULL,
    agru_risiko char(3) NOT NULL,
    agru_erlebnis char(3) NULL,
    agru_branche char(3) NULL,
    agru_key_saison smallint NOT NULL DEFAULT 0,
    PRIMARY KEY (agru_mandant, agru_key_agru)
);

CREATE TABLE dbo.aaus (
    aaus_mandant int NOT NULL,
    aaus_key_agru int NOT NULL,
    aaus_key_aaus tinyint NOT NULL,
    aaus_farbe char(3) NOT NULL,
    aaus_form char(3) NULL,
    aaus_futter char(3) NULL,
    aaus_matr char(3) NULL,
    aaus_sohle char(3) NULL,
    aaus_weite char(3) NULL,
    aaus_absa char(3) NULL,
    aaus_lagerplatz char(3) NULL,
    aaus_vkpreis decimal(15, 2) NOT NULL DEFAULT 0,
    PRIMARY KEY (aaus_mandant, aaus_key_agru, aaus_key_aaus)
);

CREATE TABLE dbo.prlp (
    prlp_mandant int NOT NULL,
    prlp_key_prlp tinyint NOT NULL,
    prlp_preis decimal(15, 2) NOT NULL,
    PRIMARY KEY (prlp_mandant, prlp_key_prlp)
);

CREATE TABLE dbo.bkor (
    bkor_mandant int NOT NULL,
    bkor_key_agru int NOT NULL,
    bkor_key_aaus tinyint NOT NULL,
    bkor_budat datetime NOT NULL,
    bkor_key_prlp tinyint NOT NULL DEFAULT 0,
    bkor_anr char(16) NULL,
    bkor_warengrp char(6) NOT NULL,
    bkor_key_lief int NOT NULL,
    bkor_trademark char(3) NULL,
    bkor_risiko char(3) NOT NULL,
    bkor_erlebnis char(3) NULL,
    bkor_branche char(3) NULL,
    bkor_key_saison_agru smallint NOT NULL DEFAULT 0,
    bkor_farbe char(3) NOT NULL,
    bkor_form char(3) NULL,
    bkor_futter char(3) NULL,
    bkor_matr char(3) NULL,
    bkor_sohle char(3) NULL,
    bkor_weite char(3) NULL,
    bkor_absa char(3) NULL,
    bkor_lagerplatz char(3) NULL
);
