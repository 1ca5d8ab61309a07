-- Database, login and tables of the program. Safe to run again.
CREATE DATABASE IF NOT EXISTS norvarex;
CREATE USER IF NOT EXISTS 'norvarex'@'localhost' IDENTIFIED BY 'norvarex';
GRANT SELECT, INSERT ON norvarex.* TO 'norvarex'@'localhost';
USE norvarex;
CREATE TABLE IF NOT EXISTS cliente (
    id VARCHAR(50) PRIMARY KEY,
    nombre VARCHAR(100),
    edad INT,
    domicilio VARCHAR(200)
);
CREATE TABLE IF NOT EXISTS lugar (
    codigo VARCHAR(50) PRIMARY KEY,
    ciudad VARCHAR(100),
    colonia VARCHAR(100),
    calle VARCHAR(200)
);
